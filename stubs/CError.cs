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

        private string m_strControlName;
        public string ControlName
        {
            get { return m_strControlName; }
            set { m_strControlName = value; }
        }

        private string m_strErrorDescriptionForCTRL;
        public string ErrorDescriptionForCTRL
        {
            get { return m_strErrorDescriptionForCTRL; }
            set { m_strErrorDescriptionForCTRL = value; }
        }

        private string m_strErrorDecription;
        public string ErrorDecription
        {
            get { return m_strErrorDecription; }
            set { m_strErrorDecription = value; }
        }

        private Type m_typeForm;
        public Type TypeForm
        {
            get { return m_typeForm; }
            set { m_typeForm = value; }
        }
    }
}
