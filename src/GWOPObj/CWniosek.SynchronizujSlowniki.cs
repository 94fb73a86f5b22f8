/*
 * Brings the Zal2_6 rows of a CWniosek, each keyed by priorytet, dzialanie, lp and wiersz, from
 * the layout of an older APP_WERSJA up to the current one. SynchronizujSlowniki runs up to three
 * version-gated blocks in ascending order. Each block renames rows, removes them, shifts numbering
 * with Przenumeruj and adds rows through chained InsertPosition calls, then ends with ClearValues.
 * ClearValues snapshots the values of visible and additional rows and rebuilds the list with
 * InicjujZalacznik2_6. It then writes the values back, matching rows by trimmed name through
 * FindByNameNonEmpty. CopyValues and ChangeNameOfPosition share one rule: the M and K columns are
 * carried only when neither TylkoO nor OgolemO is set.
 */
using System;
using System.Collections.Generic;

using OMUtils;

namespace GWOPObj
{
  public partial class CWniosek : GWPBaseObj.CWniosekBase
  {
    /// <summary>
    /// The blocks are cumulative and not exclusive, so a request saved under an old version passes
    /// through every later block too. Each block addresses rows by their numbers as left by the
    /// blocks before it, which makes the order of the blocks, and of the calls inside each one,
    /// significant.
    /// </summary>
    public void SynchronizujSlowniki()
    {
      // System.Version compares component by component as numbers, so for example 6.10.0 counts as
      // newer than 6.4.0, although a string comparison would order them the other way.
      Version v = VersionHelper.GetVersion(APP_WERSJA);
      Version v531 = VersionHelper.GetVersion("5.3.1");
      // Worked cases: APP_WERSJA 5.2.0 runs all three blocks, 6.4.0 runs only the 7.5.0 block, and
      // 7.5.0 or later runs none.
      if (v < v531)
      {
        InicjujZalacznik2_8();

        // Passing true for both flags also makes ChangeNameOfPosition write "Nie dotyczy" into the
        // four M/K Xml columns of this row.
        ChangeNameOfPosition(1, 1, 2, 0, "Liczba instytucji PSZ, które uczestniczyły w projektach mających na celu wdrożenie standardów usług", true, true);
        // The five-argument overload passes false for both flags, so a rename through it also
        // clears any TylkoO/OgolemO set on the row before.
        ChangeNameOfPosition(1, 3, 1, 3, "- w tym osoby przebywające w zakładach poprawczych i schorniskach dla nieletnich");

        ChangeNameOfPosition(2, 1, 5, 0, "Liczba przedstawicieli partnerów społecznych, którzy zostali objęci wsparciem w ramach projektu");
        ChangeNameOfPosition(2, 2, 2, 0, "Liczba osób należących do kadry szkoleniowej, które podniosły swoje kwalifikacje zgodnie z tzw. podejściem kompetencyjnym");
        ChangeNameOfPosition(2, 2, 3, 0, "Liczba przedsiębiorstw i osób zamierzających rozpocząć działalność gospodarczą, które skorzystały z usług świadczonych w akredytowanych instytucjach", true, true);
        ChangeNameOfPosition(2, 3, 4, 0, "Liczba lekarzy deficytowych specjalizacji, którzy ukończyli w ramach projektu cykl kursów w ramach realizacji programu specjalizacji");
        ChangeNameOfPosition(2, 3, 7, 0, "Liczba jednostek służby zdrowia, które uzyskłały akredytację Centrum Monitorowania Jakości w Ochronie Zdrowia w ramach projektu", true, true);

        ChangeNameOfPosition(3, 4, 2, 0, "Liczba kwalifikacji odniesionych do poziomów w Polskich Ramach Kwalifikacji", true, true);

        ChangeNameOfPosition(5, 1, 2, 0, "Liczba pracowników administracji publicznej, którzy ukończyli udział w projektach w zakresie poprawy jakości usług oraz polityk związanych z rejestracją działalności gospodarczej i funkcjonowaniem przedsiębiorstw w ramach projektu");
        ChangeNameOfPosition(5, 2, 1, 0, "Liczba pracowników administracji samorządowej, którzy ukończyli udział w projektach w zakresie poprawy zdolności regulacyjnych w ramach projektu");
        ChangeNameOfPosition(5, 3, 2, 0, "Liczba pracowników administracji rządowej, którzy ukończyli udział w projektach w zakresie poprawy zdolności regulacyjnych w ramach projektu");
        ChangeNameOfPosition(5, 3, 4, 0, "Liczba pracowników sektora wymiaru sprawiedliwości, którzy ukończyli udział w projektach w zakresie modernizacji procesów zarządzania w wymiarze sprawiedliwości");
        ChangeNameOfPosition(5, 4, 2, 0, "Liczba centrów wsparcia organizacji pozarządowych nowoutworzonych lub wspartych w ramach projektu", true, true);

        ChangeNameOfPosition(6, 1, 4, 0, "Liczba osób, które otrzymały bezzwrotne dotacje");

        ChangeNameOfPosition(7, 1, 3, 0, "Liczba pracowników instytucji pomocy i integracji społecznej bezpośrednio zajmujących się aktywną integracją, którzy w wyniku wsparcia z EFS podnieśli swoje kwalifikacje");
        ChangeNameOfPosition(7, 2, 2, 0, "Liczba podmiotów ekonomii społecznej, które otrzymały wsparcie z EFS za pośrednictwem instytucji wspierających ekonomię społeczną", true, true);

        // The trailing space in this name is harmless when values are restored, because
        // FindByNameNonEmpty trims both names before comparing them.
        ChangeNameOfPosition(8, 1, 1, 0, "Liczba przedsiębiorstw, które zostały objęte wsparciem w zakresie projektów szkoleniowych ", true, true);

        // The same text is inserted again as row 9.6.1 further down, so ClearValues, which matches
        // by name, can give either row the values of the other.
        ChangeNameOfPosition(9, 3, 1, 0, "Liczba osób dorosłych w wieku 25-64 lata, które uczestniczyły w kształceniu ustawicznym w ramach projektu");
        
        CZal2_6Pozycja poz;
        // The fetched row is only an anchor. Each InsertPosition result is passed to the next
        // call, so the new 1.4.1 and 1.5.1 rows are handed along in this order.
        poz = DajWiersz_Zal2_6_byWiersz(1, 3, 1, 5);
        poz = InsertPosition(poz, 1, 4, 1, 0, "Liczba podmiotów ekonomii społecznej, które skorzystały ze wsparcia finansowego w ramach projektu", true, true);
        poz = InsertPosition(poz, 1, 5, 1, 0, "Liczba osób, które powróciły na rynek pracy po przerwie związanej z urodzeniem/wychowaniem dziecka w wyniku udzielonego wsparcia w ramach projektu", false, false);

        // Removal followed by Przenumeruj with −1 at the same Lp is the pattern for closing a gap.
        // Inserting into an occupied Lp, as at 100–101, uses +1 before the insert instead.
        RemovePosition(2, 1, 3, 0);
        Przenumeruj(2, 1, 3, -1);

        poz = DajWiersz_Zal2_6_byWiersz(3, 4, 2, 0);
        poz = InsertPosition(poz, 3, 5, 1, 0, "Liczba szkół i przedszkoli objętych pilotażem w zakresie zmodernizowanego systemu doskonalenia nauczycieli jako elementu wsparcia, w podziale na: a) szkoły b) przedszkola", true, true);
        poz = InsertPosition(poz, 3, 5, 1, 1, "a) szkoły", true, true);
        poz = InsertPosition(poz, 3, 5, 1, 2, "b) przedszkola", true, true);

        poz = DajWiersz_Zal2_6_byWiersz(4, 2, 1, 0);
        poz = InsertPosition(poz, 4, 3, 1, 0, "Liczba programów rozwojowych wdrożonych przez uczelnie w ramach projektu", true, true);
        poz = InsertPosition(poz, 4, 3, 2, 0, "Liczba uczelni, które wdrożyły programy rozwojowe", true, true);
        poz = InsertPosition(poz, 4, 3, 3, 0, "Liczba studentów, którzy  ukończyli staże lub praktyki, wspierane ze środków EFS w ramach projektu", false, false);
        poz = InsertPosition(poz, 4, 3, 4, 0, "Liczba studentów, którzy ukończyli staże lub praktyki, trwające co najmniej 3 miesiące", false, false);
        poz = InsertPosition(poz, 4, 3, 5, 0, "Liczba uczelni oferujących dodatkowe zajęcia wyrównawcze dla studentów I roku kierunków matematyczno-przyrodniczych i technicznych", true, true);

        // Row 5.1.3 is removed before the lookup of 5.1.2, and new rows are then inserted as 5.1.3
        // to 5.1.5 from that anchor.
        RemovePosition(5, 1, 3, 0);

        poz = DajWiersz_Zal2_6_byWiersz(5, 1, 2, 0);
        poz = InsertPosition(poz, 5, 1, 3, 0, "Odsetek dysponentów I stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym", true, true);
        poz = InsertPosition(poz, 5, 1, 4, 0, "Odsetek dysponentów II stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym", true, true);
        poz = InsertPosition(poz, 5, 1, 5, 0, "Odsetek dysponentów III stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym", true, true);

        poz = DajWiersz_Zal2_6_byWiersz(5, 2, 2, 3);
        poz = InsertPosition(poz, 5, 2, 3, 0, "Odsetek dysponentów środków budżetów JST, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym", true, true);

        // Rows of 5.2.4 and the 5.3.4 sub-rows are removed by key only. Nothing is renumbered
        // afterwards, and the new 5.3.5 and 5.3.6 rows are anchored on 5.3.4 wiersz 0.
        RemovePosition(5, 2, 4, 0);
        
        RemovePosition(5, 3, 4, 1);
        RemovePosition(5, 3, 4, 2);

        poz = DajWiersz_Zal2_6_byWiersz(5, 3, 4, 0);
        poz = InsertPosition(poz, 5, 3, 5, 0, "Liczba pracowników sektora wymiaru sprawiedliwości, którzy ukończyli udział w projektach w zakresie poprawy efektywności sądownictwa gospodarczego w ramach projektu", false, false);
        poz = InsertPosition(poz, 5, 3, 6, 0, "Liczba pracowników administracji publicznej, którzy ukończyli udział w projektach w zakresie poprawy jakości usług oraz polityk związanych z rejestracją działalności gospodarczej i funkcjonowaniem przedsiębiorstw w ramach projektu", false, false);

        RemovePosition(6, 1, 2, 0);
        Przenumeruj(6, 1, 2, -1);

        poz = DajWiersz_Zal2_6_byWiersz(6, 2, 3, 6);

        RemovePosition(6, 3, 2, 0);

        // The anchor is fetched again after RemovePosition(6, 3, 2, 0), and this lookup is the one
        // whose result feeds the insert of 6.2.4.
        poz = DajWiersz_Zal2_6_byWiersz(6, 2, 3, 6);
        poz = InsertPosition(poz, 6, 2, 4, 0, "Liczba osób, które skorzystały z instrumentów zwrotnych", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(7, 2, 3, 0);
        poz = InsertPosition(poz, 7, 2, 4, 0, "Liczba podmiotów ekonomii społecznej utworzonych dzięki wsparciu z EFS", true, true);

        // No new lookup is made here: the 7.4.1 row is chained from the 7.2.4 row returned by the
        // previous insert.
        poz = InsertPosition(poz, 7, 4, 1, 0, "Liczba osób niepełnosprawnych, które zakończyły udział w projekcie", false, false);

        // The anchor (Lp 2) is fetched first. Then Lp numbering from 3 is moved by +1 so that the
        // new row can take Lp 3; 103–105 repeat this at Lp 7.
        poz = DajWiersz_Zal2_6_byWiersz(8, 1, 2, 1);
        Przenumeruj(8, 1, 3, 1);
        poz = InsertPosition(poz, 8, 1, 3, 0, "Liczba pracowników o niskich kwalifikacjach, którzy zakończyli udział w projektach szkoleniowych", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(8, 1, 6, 0);
        Przenumeruj(8, 1, 7, 1);
        poz = InsertPosition(poz, 8, 1, 7, 0, "Liczba osób zwolnionych w przedsiębiorstwach dotkniętych procesami restrukturyzacyjnymi, którzy zostali objęci działaniami szybkiego reagowania", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(9, 1, 3, 2);
        poz = InsertPosition(poz, 9, 1, 4, 0, "Liczba szkół podstawowych, które zrealizowały projekty dotyczące indywidualizacji procesu nauczania", true, true);

        // Rows of the new 9.6 group are chained from 9.4.1 wiersz 2. Sub-rows a) to c) take wiersz
        // 1 to 3 under 9.6.1 wiersz 0.
        poz = DajWiersz_Zal2_6_byWiersz(9, 4, 1, 2);
        poz = InsertPosition(poz, 9, 6, 1, 0, "Liczba osób dorosłych w wieku 25-64 lata, które uczestniczyły w kształceniu ustawicznym w ramach projektu", false, false);
        poz = InsertPosition(poz, 9, 6, 1, 1, "a) w tym w zakresie form szkolnych", false, false);
        poz = InsertPosition(poz, 9, 6, 1, 2, "b) w tym w zakresie języków obcych", false, false);
        poz = InsertPosition(poz, 9, 6, 1, 3, "c) w tym w zakresie ICT", false, false);
        poz = InsertPosition(poz, 9, 6, 2, 0, "Liczba osób dorosłych, które skorzystały z usług doradztwa edukacyjno-szkoleniowego", false, false);

        // Any exception from the lookup or the assignment is swallowed, so a missing or failing
        // 8.1.9 row (wiersz −1) does not stop the migration.
        try
        {
          poz = DajWiersz_Zal2_6_byWiersz(8, 1, 9, -1);
          if (poz != null)
          {
            // Setting WDW_Xml on this row also makes it count as holding data for
            // FindByNameNonEmpty, which accepts a non-empty WDW even when it is "Nie dotyczy".
            poz.WDW_Xml = "Nie dotyczy";
          }
        }
        catch
        {
        }

        // Each block passes its own threshold. ClearValues does nothing when the count of
        // non-additional rows is no greater than that value.
        ClearValues(187);
      }

      Version v640 = VersionHelper.GetVersion("6.4.0");
      if (v < v640)
      {
        CZal2_6Pozycja poz;

        // The 6.4.0 block inserts 1.4.2 after the 1.4.1 row that the 5.3.1 block may just have
        // created, so on old data it depends on that block having run first.
        poz = DajWiersz_Zal2_6_byWiersz(1, 4, 1, 0);
        poz = InsertPosition(poz, 1, 4, 2, 0, "Liczba podmiotów ekonomii społecznej, które skorzystały z usług doradczych", true, true);

        poz = DajWiersz_Zal2_6_byWiersz(3, 4, 1, 0);
        // This is the same renumber-then-insert order as in the first block: Lp 2 and above of 3.4
        // move by +1 before the new 3.4.2 is inserted from the 3.4.1 anchor.
        Przenumeruj(3, 4, 2, 1);
        poz = InsertPosition(poz, 3, 4, 2, 0, "Liczba uczniów szkół zawodowych, którzy otrzymali wsparcie w postaci staży i praktyk zagranicznych ", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(6, 2, 2, 6);
        Przenumeruj(6, 2, 3, 1);
        poz = InsertPosition(poz, 6, 2, 3, 0, "Liczba osób, które skorzystały z instrumentów zwrotnych", false, false);
        // Row 6.2.5 is looked up after the renumbering at Lp 3. When it is absent, no values are
        // copied, but RemovePosition is still called for that key.
        CZal2_6Pozycja poz2 = DajWiersz_Zal2_6_byWiersz(6, 2, 5, 0);
        if (poz2 != null)
        {
          // CopyValues also copies the source name, so the new 6.2.3 row ends up with the name of
          // 6.2.5 and not the text passed to InsertPosition.
          CopyValues(poz2, poz); //przenosimy wartości
        }
        // The source row is read before it is removed, so its values survive only in the 6.2.3
        // row.
        RemovePosition(6, 2, 5, 0);
        // The two sub-rows are chained from poz, which is still the 6.2.3 row, giving it wiersz 1
        // and wiersz 2.
        poz = InsertPosition(poz, 6, 2, 3, 1, "- w tym liczba osób w wieku 15-24 lata", false, false);
        poz = InsertPosition(poz, 6, 2, 3, 2, "- w tym liczba osób w wieku 50-64 lata", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(6, 2, 4, 6);
        poz = InsertPosition(poz, 6, 2, 5, 0, "Liczba osób, które skorzystały z usług doradczych (projekty inżynierii finansowej)", false, false);
        poz = InsertPosition(poz, 6, 2, 6, 0, "Liczba osób, które uczestniczyły w szkoleniach (projekty inżynierii finansowej)", false, false);

        poz = DajWiersz_Zal2_6_byWiersz(9, 6, 1, 3);
        poz = InsertPosition(poz, 9, 6, 1, 4, "d) w tym w zakresie kwalifikacyjnych kursów zawodowych", false, false);

        // ZAL2_6_LICZBA_ELEMENTOW is passed here instead of a literal. It is the same early-return
        // threshold used by the other blocks.
        ClearValues(ZAL2_6_LICZBA_ELEMENTOW);
      }

      Version v750 = VersionHelper.GetVersion("7.5.0");
      if (v < v750)
      {
        // Names in this block carry asterisk markers, and every call keeps its flags explicit or
        // falls back to false through the overload.
        ChangeNameOfPosition(2, 2, 1, 0, "Liczba konsultantów świadczących usługi na rzecz rozwoju przedsiębiorczości w akredytowanych instytucjach, którzy zostali objęci usługami doradczymi, szkoleniowymi lub innymi formami podwyższania kwalifikacji*");
        ChangeNameOfPosition(2, 2, 2, 0, "Liczba osób należących do kadry szkoleniowej, które podniosły swoje kwalifikacje zgodnie z tzw. podejściem kompetencyjnym*");
        ChangeNameOfPosition(3, 1, 1, 0, "Liczba projektów analitycznych i badawczych zrealizowanych w ramach Planu Działań*", true, true);
        ChangeNameOfPosition(6, 3, 1, 0, "Liczba osób, które zakończyły udział w projekcie*");
        ChangeNameOfPosition(6, 3, 1, 1, "- w tym liczba osób w wieku 15-24 lata*");
        ChangeNameOfPosition(6, 3, 1, 2, "- w tym liczba osób w wieku 15-24 lata zamieszkujących obszary wiejskie*");
        ChangeNameOfPosition(6, 3, 1, 3, "- w tym liczba osób znajdujących się w szczególnie trudnej sytuacji na rynku pracy*");
        ChangeNameOfPosition(6, 3, 1, 4, "    a) w tym liczba osób niepełnosprawnych*");
        ChangeNameOfPosition(6, 3, 1, 5, "    b) w tym liczba osób długotrwale bezrobotnych*");
        ChangeNameOfPosition(6, 3, 1, 6, "    c) w tym liczba osób z terenów wiejskich*");
        ChangeNameOfPosition(6, 3, 1, 7, "- w tym liczba osób w wieku 50-64 lata*");
        ChangeNameOfPosition(6, 3, 1, 8, "- w tym liczba osób, które zostały objęte Indywidualnym Planem Działania*");
        ChangeNameOfPosition(8, 1, 8, 0, "Liczba partnerstw (sieci współpracy) zawiązanych na szczeblu lokalnym i regionalnym*", true, true);
        ChangeNameOfPosition(8, 1, 9, 1, "a) jednorazowy dodatek relokacyjny/ mobilnościowy**");
        ChangeNameOfPosition(8, 1, 9, 2, "b) jednorazowy dodatek motywacyjny**");
        ChangeNameOfPosition(8, 2, 2, 0, "Liczba osób, które były objęte wsparciem w zakresie rozpoczynania własnej działalności gospodarczej typu spin off lub spin out*");

        // The three rows of 5.1.1 are removed and Lp 2 and above move by −1. The renames at Lp 1
        // to 4 that follow therefore address rows by their numbers after the shift.
        RemovePosition(5, 1, 1, 0);
        RemovePosition(5, 1, 1, 1);
        RemovePosition(5, 1, 1, 2);
        Przenumeruj(5, 1, 2, -1);

        ChangeNameOfPosition(5, 1, 1, 0, "Liczba pracowników administracji publicznej, którzy ukończyli udział w projektach w zakresie poprawy jakości usług oraz polityk związanych z rejestracją działalności gospodarczej i funkcjonowaniem przedsiębiorstw w ramach projektu***", true, true);
        ChangeNameOfPosition(5, 1, 2, 0, "Odsetek dysponentów I stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym***", true, true);
        ChangeNameOfPosition(5, 1, 3, 0, "Odsetek dysponentów II stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym***", true, true);
        ChangeNameOfPosition(5, 1, 4, 0, "Odsetek dysponentów III stopnia środków budżetowych państwa, którzy byli objęci wsparciem w zakresie przygotowania i wdrożenia wieloletniego planowania budżetowego w ujęciu zadaniowym***", true, true);

        // The new rows 5.1.5 to 5.1.8 are chained from the renamed 5.1.4. The 5.1.5 row gets
        // sub-rows wiersz 1 and 2 before Lp 6 continues.
        CZal2_6Pozycja poz = DajWiersz_Zal2_6_byWiersz(5, 1, 4, 0);
        poz = InsertPosition(poz, 5, 1, 5, 0, "Liczba pracowników administracji publicznej i przedstawicieli partnerów społecznych, którzy ukończyli udział w projektach w zakresie:", false, false);
        poz = InsertPosition(poz, 5, 1, 5, 1, "- oceny wpływu i konsultacji online", false, false);
        poz = InsertPosition(poz, 5, 1, 5, 2, "- technik legislacyjnych i wdrażania prawa UE", false, false);
        poz = InsertPosition(poz, 5, 1, 6, 0, "Liczba urzędów administracji rządowej, z wyłączeniem administracji skarbowej, w których wdrożono zarządzanie przez cele oraz/lub zarządzanie przez kompetencje oraz/lub\u00A0podejście procesowe****", true, true);
        poz = InsertPosition(poz, 5, 1, 7, 0, "Liczba urzędów administracji rządowej, na szczeblu powiatu lub województwa, realizujących zadania związane z obsługą przedsiębiorców, w których wdrożono usprawnienia zarządcze", true, true);
        poz = InsertPosition(poz, 5, 1, 8, 0, "Liczba pracowników administracji rządowej, na szczeblu powiatu lub województwa, uczestniczących w szkoleniach z zakresu poprawy jakości usług, w tym świadczonych drogą elektroniczną na rzecz klienta zewnętrznego****", false, false);


        // All six rows of measure 5.2 are removed, so the rebuilt 5.2 rows are anchored on the
        // last 5.1 row (5.1.8, inserted just above).
        RemovePosition(5, 2, 1, 0);
        RemovePosition(5, 2, 2, 0);
        RemovePosition(5, 2, 2, 1);
        RemovePosition(5, 2, 2, 2);
        RemovePosition(5, 2, 2, 3);
        RemovePosition(5, 2, 3, 0);

        poz = DajWiersz_Zal2_6_byWiersz(5, 1, 8, 0);
        poz = InsertPosition(poz, 5, 2, 1, 0, "Liczba jednostek samorządu terytorialnego, których pracownicy ukończyli udział w szkoleniach z zakresu:", true, true);
        poz = InsertPosition(poz, 5, 2, 1, 1, "- zarządzania satysfakcją klienta", true, true);
        poz = InsertPosition(poz, 5, 2, 1, 2, "- zarządzania jakością", true, true);
        poz = InsertPosition(poz, 5, 2, 1, 3, "- zarządzania zasobami ludzkimi", true, true);
        poz = InsertPosition(poz, 5, 2, 1, 4, "- poprawy dostępu do informacji publicznej", true, true);
        poz = InsertPosition(poz, 5, 2, 2, 0, "Liczba pracowników jednostek samorządu terytorialnego, pracowników organów nadzoru nad działalnością jst oraz pracowników organów wyższego stopnia w rozumieniu KPA, którzy ukończyli udział w szkoleniach z zakresu poprawy zdolności regulacyjnych***", false, false);
        poz = InsertPosition(poz, 5, 2, 3, 0, "Liczba jednostek samorządu terytorialnego oraz zespolonej wojewódzkiej administracji rządowej, których pracownicy ukończyli szkolenia z zakresu świadczenia elektronicznych usług publicznych****", true, true);
        poz = InsertPosition(poz, 5, 2, 4, 0, "Liczba jednostek samorządu terytorialnego, których pracownicy ukończyli szkolenia z zakresu monitorowania polityk publicznych w województwie", true, true);

        RemovePosition(5, 3, 1, 0);
        RemovePosition(5, 3, 2, 0);
        RemovePosition(5, 3, 3, 0);
        RemovePosition(5, 3, 4, 0);
        // Lp 1 to 4 were removed, and a shift of −4 moves Lp 5 and 6 down to 1 and 2. The texts
        // the first block inserted as 5.3.5 and 5.3.6 are the ones now written, with markers, to
        // 5.3.1 and 5.3.2.
        Przenumeruj(5, 3, 5, -4);
        ChangeNameOfPosition(5, 3, 1, 0, "Liczba pracowników sektora wymiaru sprawiedliwości, którzy ukończyli udział w projektach w zakresie poprawy efektywności sądownictwa gospodarczego w ramach projektu***", false, false);
        ChangeNameOfPosition(5, 3, 2, 0, "Liczba pracowników administracji publicznej, którzy ukończyli udział w projektach w zakresie poprawy jakości usług oraz polityk związanych z rejestracją działalności gospodarczej i funkcjonowaniem przedsiębiorstw w ramach projektu***", false, false);

        // The 5.3 rows from 5.3.3 to 5.3.9 are chained from the renamed 5.3.2. The 5.3.3 row gets
        // two sub-rows before Lp 4.
        poz = DajWiersz_Zal2_6_byWiersz(5, 3, 2, 0);
        poz = InsertPosition(poz, 5, 3, 3, 0, "Liczba pracowników administracji publicznej i przedstawicieli partnerów społecznych, którzy ukończyli udział w projektach w zakresie:", false, false);
        poz = InsertPosition(poz, 5, 3, 3, 1, "- oceny wpływu i konsultacji online", false, false);
        poz = InsertPosition(poz, 5, 3, 3, 2, "- technik legislacyjnych i wdrażania prawa UE", false, false);
        poz = InsertPosition(poz, 5, 3, 4, 0, "Liczba nowych lub znowelizowanych aktów prawnych ze zmierzonymi kosztami administracyjnymi****", true, true);
        poz = InsertPosition(poz, 5, 3, 5, 0, "Liczba przedstawicieli kadry menadżerskiej sądów przeszkolonych w zakresie zarządzania***", false, false);
        poz = InsertPosition(poz, 5, 3, 6, 0, "Liczba wdrożonych usług rejestrów sądowych, dostępnych droga elektroniczną***", true, true);
        poz = InsertPosition(poz, 5, 3, 7, 0, "Liczba wdrożonych rozwiązań nakierowanych na poprawę zarządzania sprawą***", true, true);
        poz = InsertPosition(poz, 5, 3, 8, 0, "Liczba przeszkolonych prokuratorów dokonujących ocen okresowych i podlegających ocenie****", false, false);
        poz = InsertPosition(poz, 5, 3, 9, 0, "Liczba jednostek samorządu terytorialnego, których pracownicy ukończyli szkolenia z zakresu zarządzania strategicznego rozwojem, w tym programowania, monitorowania i ewaluacji strategii opracowywanych na poziomie lokalnym i regionalnym", true, true);

        poz = DajWiersz_Zal2_6_byWiersz(5, 4, 3, 0);
        poz = InsertPosition(poz, 5, 4, 4, 0, "Liczba jednostek samorządu terytorialnego, które wdrożyły standardy współpracy z organizacjami pozarządowymi w ramach projektu, w tym:****", true, true);
        poz = InsertPosition(poz, 5, 4, 4, 1, "- liczba jednostek samorządu terytorialnego, które wdrożyły standardy w zakresie mechanizmów finansowych****", true, true);
        poz = InsertPosition(poz, 5, 4, 5, 0, "Liczba konsultacji społecznych, przy uzyciu aktywnych narzędzi/technik konsultacji, przeprowadzonych w ramach projektu****", true, true);
        poz = InsertPosition(poz, 5, 4, 6, 0, "Liczba Rad Działalności Pożytku Publicznego działających na poziomie województwa, powiatu oraz gminy wspartych w ramach projektu****", true, true);
        poz = InsertPosition(poz, 5, 4, 7, 0, "Liczba sieci objętych wsparciem, w tym liczba nowoutworzonych sieci w ramach projektu", true, true);

        // Both 5.5 rows are removed, and their replacements are anchored on 5.4.7, the last row
        // inserted for measure 5.4.
        RemovePosition(5, 5, 1, 0);
        RemovePosition(5, 5, 2, 0);
        
        poz = DajWiersz_Zal2_6_byWiersz(5, 4, 7, 0);
        poz = InsertPosition(poz, 5, 5, 1, 0, "Liczba przedstawicieli organizacji partnerów społecznych, którzy zostali objęci wsparciem w zakresie budowania potencjału eksperckiego, w tym:", false, false);
        poz = InsertPosition(poz, 5, 5, 1, 1, "- liczba przedstawicieli organizacji pracodawców", false, false);
        poz = InsertPosition(poz, 5, 5, 1, 2, "- liczba przedstawicieli związków zawodowych", false, false);
        poz = InsertPosition(poz, 5, 5, 2, 0, "Liczba organizacji partnerów społecznych, które zostały objęte wsparciem w zakresie budowania potencjału instytucjonalnego", true, true);

        // The threshold differs from the two earlier blocks, matching the row count this block
        // leaves behind.
        ClearValues(211);
      }
    }

    /// <summary>
    /// Rebuilds the whole Zal2_6 list while keeping the values users entered. It snapshots values
    /// into detached objects, re-initialises, then writes the values back by name. Additional rows
    /// are recreated in their original order.
    /// </summary>
    private void ClearValues(Int32 liczbaElementow)
    {
      // Only rows with Dodatkowe false are counted. For example, with a threshold of 187, a list
      // holding 187 regular rows plus any number of additional rows returns at once.
      Int32 liczbaStarych = 0;
      foreach (CZal2_6Pozycja p in m_list_zal2_6)
      {
        if (p.Dodatkowe == false)
        {
            liczbaStarych += 1;
        }
      }

      if (liczbaStarych <= liczbaElementow)
      {
        return;
      }


      // Visibility is set from PROJEKT_DZIALANIE before the snapshot and again at 315. Both walks
      // of Pozycje_Zal2_6_TylkoWidoczne then use the same filter, which lets rows found visible
      // before be found again by name after.
      Zalacznik2_6_UstawWidocznoscWierszy(PROJEKT_DZIALANIE);
      List<CZal2_6Pozycja> list_widoczne = new List<CZal2_6Pozycja>();
      List<CZal2_6Pozycja> list_dodatkowe = new List<CZal2_6Pozycja>();
      foreach (CZal2_6Pozycja poz2 in this.m_list_zal2_6)
      {
        // Additional rows are snapshotted from the full m_list_zal2_6, whatever their visibility.
        // Regular rows are taken only from the visible view below.
        if (poz2.Dodatkowe == true)
        {
          // The snapshot stores each Gui value in the matching Xml property of a fresh
          // CZal2_6Pozycja. Only the name and the nine value columns are copied; the key fields
          // and flags are not.
          CZal2_6Pozycja poz = new CZal2_6Pozycja();
          poz.Nazwa   = poz2.Nazwa;
          poz.Mr_M_Xml = poz2.Mr_M_Gui;
          poz.Mr_K_Xml = poz2.Mr_K_Gui;
          poz.Mr_O_Xml = poz2.Mr_O_Gui;
          poz.SRW_Xml  = poz2.SRW_Gui;
          poz.WDW_Xml  = poz2.WDW_Gui;
          poz.Mp_M_Xml = poz2.Mp_M_Gui;
          poz.Mp_K_Xml = poz2.Mp_K_Gui;
          poz.Mp_O_Xml = poz2.Mp_O_Gui;
          list_dodatkowe.Add(poz);
        }
      }
      foreach (CZal2_6Pozycja poz2 in this.Pozycje_Zal2_6_TylkoWidoczne)
      {
        CZal2_6Pozycja poz = new CZal2_6Pozycja();
        poz.Nazwa = poz2.Nazwa;
        poz.Mr_M_Xml = poz2.Mr_M_Gui;
        poz.Mr_K_Xml = poz2.Mr_K_Gui;
        poz.Mr_O_Xml = poz2.Mr_O_Gui;
        poz.SRW_Xml = poz2.SRW_Gui;
        poz.WDW_Xml = poz2.WDW_Gui;
        poz.Mp_M_Xml = poz2.Mp_M_Gui;
        poz.Mp_K_Xml = poz2.Mp_K_Gui;
        poz.Mp_O_Xml = poz2.Mp_O_Gui;

        list_widoczne.Add(poz);
      }

      // From this call on, every value written back comes from list_widoczne or list_dodatkowe.
      InicjujZalacznik2_6();
      Zalacznik2_6_UstawWidocznoscWierszy(PROJEKT_DZIALANIE);
      foreach (CZal2_6Pozycja poz in this.Pozycje_Zal2_6_TylkoWidoczne)
      {
        // Rows are matched by trimmed name, and only against snapshots that hold some value. A
        // visible row with no non-empty snapshot of the same name keeps whatever
        // InicjujZalacznik2_6 gave it.
        CZal2_6Pozycja poz2 = FindByNameNonEmpty(list_widoczne, poz);
        if (poz2 != null)
        {
          // An exception while writing one row's values is swallowed, and the loop continues with
          // the next row.
          try
          {
            //z obliczeń przechodzimy na wartości
            poz.Mp_O_Gui = poz2.Mp_O_Xml;
            poz.Mr_O_Gui = poz2.Mr_O_Xml;
            poz.SRW_Gui  = poz2.SRW_Xml;
            poz.WDW_Gui  = poz2.WDW_Xml;

            // This repeats, on the rebuilt list, the "Nie dotyczy" that the 5.3.1 block writes
            // into WDW of row 8.1.9 wiersz −1. It overrides whatever the snapshot held.
            if ((poz.Priorytet == 8) && (poz.Dzialanie == 1) && (poz.Lp == 9) && (poz.Wiersz == -1))
            {
              poz.WDW_Gui = "Nie dotyczy";
            }
            // The flags tested here belong to the snapshot object built at 300. The M and K
            // columns are restored only when both flags are false there, mirroring CopyValues.
            if (((poz2.TylkoO == false) && (poz2.OgolemO == false)))
            {
              poz.Mr_M_Gui = poz2.Mr_M_Xml;
              poz.Mr_K_Gui = poz2.Mr_K_Xml;
              poz.Mp_M_Gui = poz2.Mp_M_Xml;
              poz.Mp_K_Gui = poz2.Mp_K_Xml;
            }
          }
          catch
          {
          }
        }
      }
      // Both views are emptied after the visible rows have been written. The additional rows are
      // then recreated one by one through Zal2_6_Dodatkowe_Dodaj.
      this.Pozycje_Zal2_6_TylkoWidoczne.Clear();
      this.Pozycje_Zal2_6_Dodatkowe.Clear();

      // Additional rows are not matched by name: each snapshot gets a new row in the same order as
      // found in m_list_zal2_6.
      foreach (CZal2_6Pozycja poz2 in list_dodatkowe)
      {
          CZal2_6Pozycja poz = Zal2_6_Dodatkowe_Dodaj();

          poz.Nazwa = poz2.Nazwa;

          poz.Mp_O_Gui = poz2.Mp_O_Xml;
          poz.Mr_O_Gui = poz2.Mr_O_Xml;
          poz.SRW_Gui = poz2.SRW_Xml;
          poz.WDW_Gui = poz2.WDW_Xml;
          if ((poz2.TylkoO == false) && (poz2.OgolemO == false))
          {
              poz.Mr_M_Gui = poz2.Mr_M_Xml;
              poz.Mr_K_Gui = poz2.Mr_K_Xml;
              poz.Mp_M_Gui = poz2.Mp_M_Xml;
              poz.Mp_K_Gui = poz2.Mp_K_Xml;
          }
      }
    }

    /// <summary>
    /// Moves the name and values of one row into another, reading the source's Xml columns and
    /// writing the destination's Gui columns. The O, SRW and WDW columns are always copied; M and K
    /// are copied only when the source has neither TylkoO nor OgolemO set.
    /// </summary>
    private void CopyValues(CZal2_6Pozycja source, CZal2_6Pozycja dest)
    {
      dest.Nazwa = source.Nazwa;
      dest.Mp_O_Gui = source.Mp_O_Xml;
      dest.Mr_O_Gui = source.Mr_O_Xml;
      dest.SRW_Gui = source.SRW_Xml;
      dest.WDW_Gui = source.WDW_Xml;
      if ((source.TylkoO == false) && (source.OgolemO == false))
      {
        dest.Mr_M_Gui = source.Mr_M_Xml;
        dest.Mr_K_Gui = source.Mr_K_Xml;
        dest.Mp_M_Gui = source.Mp_M_Xml;
        dest.Mp_K_Gui = source.Mp_K_Xml;
      }
    }

    /// <summary>
    /// Returns the first row in pozycje whose trimmed name equals that of poz and which holds at
    /// least one value. Rows with the same name but no data are skipped, so a later duplicate with
    /// data is the one returned.
    /// </summary>
    public CZal2_6Pozycja FindByNameNonEmpty(List<CZal2_6Pozycja> pozycje, CZal2_6Pozycja poz)
    {
      try
      {
        foreach (CZal2_6Pozycja p in pozycje)
        {
          // Trimming makes "...szkoleniowych " and "...szkoleniowych" equal. A null Nazwa on
          // either side throws on Trim, which ends the whole search through the catch below.
          if (p.Nazwa.Trim() == poz.Nazwa.Trim())
          {
            // WDW, Mr_O and Mp_O count as data whenever they are non-empty, even if they hold "Nie
            // dotyczy". The four M/K columns count only when they hold something other than "Nie
            // dotyczy". For example, a row whose only value is Mr_K = "Nie dotyczy" is skipped.
            if (!String.IsNullOrEmpty(p.WDW_Xml) || !String.IsNullOrEmpty(p.Mr_O_Xml) || !String.IsNullOrEmpty(p.Mp_O_Xml) ||
              (!String.IsNullOrEmpty(p.Mr_K_Xml) && (p.Mr_K_Xml != "Nie dotyczy")) ||
              (!String.IsNullOrEmpty(p.Mr_M_Xml) && (p.Mr_M_Xml != "Nie dotyczy")) ||
              (!String.IsNullOrEmpty(p.Mp_K_Xml) && (p.Mp_K_Xml != "Nie dotyczy")) ||
              (!String.IsNullOrEmpty(p.Mp_M_Xml) && (p.Mp_M_Xml != "Nie dotyczy")))
            {
              return p;
            }
          }
        }
      }
      catch
      {
      }
      // Reached when no row qualifies, when pozycje is empty, or after any exception inside the
      // loop, so callers must handle null.
      return null;
    }

    /// <summary>
    /// Renames the row at the given key and overwrites both flags with the arguments. If
    /// DajWiersz_Zal2_6_byWiersz returns null the call does nothing, so renaming a key that does
    /// not exist fails silently.
    /// </summary>
    public void ChangeNameOfPosition(Int32 priorytet, Int32 dzialanie, Int32 lp, Int32 wiersz, String newName, Boolean tylkoO, Boolean ogolemO)
    {
      CZal2_6Pozycja poz = DajWiersz_Zal2_6_byWiersz(priorytet, dzialanie, lp, wiersz);
      if (poz != null)
      {
        poz.Nazwa = newName;
        poz.TylkoO = tylkoO;
        poz.OgolemO = ogolemO;
        // Only the pair true/true writes "Nie dotyczy" into the M/K Xml columns. Setting either
        // flag false stores the flags but leaves those columns as they were, including any "Nie
        // dotyczy" written by an earlier call.
        if ((tylkoO == true))
        {
          if (ogolemO == true)
          {
            poz.Mr_M_Xml = poz.Mr_K_Xml = poz.Mp_M_Xml = poz.Mp_K_Xml = "Nie dotyczy";
          }
        }
      }
    }
    /// <summary>
    /// Equivalent to passing false for both flags, so using this overload on a row flagged before
    /// clears its TylkoO and OgolemO.
    /// </summary>
    public void ChangeNameOfPosition(Int32 priorytet, Int32 dzialanie, Int32 lp, Int32 wiersz, String newName)
    {
      ChangeNameOfPosition(priorytet, dzialanie, lp, wiersz, newName, false, false);
    }
  }
}
