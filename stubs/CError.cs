// Zastępcza wersja biblioteki OMErrorHelper (zewnętrzna biblioteka producenta, niedostępna):
// jeden komunikat walidacji wniosku.
using System;

namespace OMErrorHelper
{
    public class CError
    {
        public CError()
        {
        }

        /// <param name="controlName">kontrolka do oznaczenia</param>
        /// <param name="errorDescriptionForCtrl">krótki opis przy kontrolce</param>
        /// <param name="errorDecription">opis z nazwą sekcji</param>
        /// <param name="typeForm">typ formularza z kontrolką</param>
        public CError(string controlName, string errorDescriptionForCtrl, string errorDecription, Type typeForm)
        {
            ControlName = controlName;
            ErrorDescriptionForCTRL = errorDescriptionForCtrl;
            ErrorDecription = errorDecription;
            TypeForm = typeForm;
        }

        public string ControlName { get; set; }
        public string ErrorDescriptionForCTRL { get; set; }
        public string ErrorDecription { get; set; }
        public Type TypeForm { get; set; }
    }
}
