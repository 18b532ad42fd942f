/*
 * Tests feed hand-built fixed-width lines to the domain readers and check field offsets,
 * conversion defaults and rejection of lines of the wrong length. Ligne writes each field into a
 * blank line of fixed length. LigneAno and the two Rha fixtures reuse it. VerifierRha holds the
 * checks shared by the plain and finess-filtered Rha readers. The last tests cover the
 * pipe-separated AvcSSR reader, the act-list formatting of InfosSejourSSRSortie and the
 * stay-number lookup of VerifElemDansList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quatevia.Lotas.Domaine;
using Xunit;

namespace Lotas.Tests
{
    public class DomaineTests
    {
        /// <summary>
        /// A blank line of the given length with each (offset, text) pair written in.
        /// </summary>
        static string Ligne(int longueur, params object[] champs)
        {
            // The fields come in pairs: an int offset followed by a string.
            StringBuilder ligne = new StringBuilder(new string(' ', longueur));
            for (int i = 0; i < champs.Length; i += 2)
            {
                string texte = (string)champs[i + 1];
                // Remove and Insert replace exactly as many columns as the text has, so the length
                // never changes. Ligne(10, 2, "AB") gives "  AB      ". A field that runs past the
                // end makes Remove throw.
                ligne.Remove((int)champs[i], texte.Length).Insert((int)champs[i], texte);
            }
            return ligne.ToString();
        }

        static string LigneAno(string annee63, string annee17, string entree, string sortie)
        {
            // Different years are written at 17 and 63, so each test shows which column a reader
            // took its year from.
            return Ligne(866, 17, annee17, 21, "000000000", 30, "ANONYME0000000001", 63, annee63, 69, "0000194", 76, entree, 84, sortie);
        }

        // Two DAS, one CSARR act and one CCAM act, the blocks following the fixed part at 174.
        static readonly string LigneRha = Ligne(237, 29, "0801A1", 35, "0000", 63, "0000194", 70, "001", 73, "075", 76, "1",
            82, "0003", 92, "1", 96, "750000001", 107, "8", 109, "10", 121, "10110", 132, "FP0001", 138, "MM0001", 144, "AE0001",
            150, "12341A", 156, "02" + "001" + "01", 174, "DAS001" + "DAS002",
            186, "ABC+123" + "SUP" + "L1" + "P1" + "P2" + "10" + "1" + "03" + "1" + "0005" + "02" + "01" + "E1",
            218, "0002" + "AHQP001" + "01" + "0" + "1" + "X" + "01" + "1");

        // Blank DAS, CSARR and CCAM counts, which read as none.
        static readonly string LigneRhaSansActe = Ligne(174, 63, "0000269", 76, "2", 96, "750000001", 121, "00000", 150, "000000");

        [Fact]
        public void Ano_LitLeSejourEtSaDuree()
        {
            // From 1 to 10 March the delay is 10, so both the entry day and the exit day are
            // counted.
            Ano ano = Ano.Parse(LigneAno("2019", "2018", "01032019", "10032019"));
            Assert.Equal("0000194", ano.NumSequencielSejour);
            Assert.Equal("ANONYME0000000001", ano.NumAnonyme);
            Assert.Equal(new DateTime(2019, 3, 1), ano.DateEntreeSejour);
            Assert.Equal(new DateTime(2019, 3, 10), ano.DateSortieSejour);
            Assert.Equal(2019, ano.DateEntreeSejourAnnee);
            Assert.Equal(10, ano.DelaiSejour);
            Assert.Equal("000000000", ano.CodeRetour);

            // 31 February does not parse: the delay falls to -1, but the entry date is still read.
            Ano dateInvalide = Ano.Parse(LigneAno("2019", "2018", "01032019", "31022019"));
            Assert.Equal(-1, dateInvalide.DelaiSejour);
            Assert.Equal(new DateTime(2019, 3, 1), dateInvalide.DateEntreeSejour);
            Assert.Equal(-1, Ano.Parse(LigneAno("2019", "2018", "0103AAAA", "10032019")).DelaiSejour);
            // An exit before the entry also gives -1.
            Assert.Equal(-1, Ano.Parse(LigneAno("2019", "2018", "10032019", "01032019")).DelaiSejour);
            // One column too many makes the reader return null instead of reading the record.
            Assert.Null(Ano.Parse(LigneAno("2019", "2018", "01032019", "10032019") + " "));
        }

        [Fact]
        public void Ano2018_LitLAnneeALaPosition17()
        {
            // Parse2018 takes its year at 17 and gives 2018. From 1 to 2 March the delay is 2.
            Ano ano = Ano.Parse2018(LigneAno("2019", "2018", "01032019", "02032019"));
            Assert.Equal(2018, ano.DateEntreeSejourAnnee);
            Assert.Equal(2, ano.DelaiSejour);
            Assert.Equal(-1, Ano.Parse2018(LigneAno("2019", "2018", "01032019", "        ")).DelaiSejour);
            // One column short of 866 is rejected.
            Assert.Null(Ano.Parse2018(new string(' ', 865)));
        }

        static void VerifierRha(Rha rha)
        {
            Assert.Equal("0000194", rha.NumSequencielSejour);
            Assert.Equal(1, rha.NumSequenceRhs);
            Assert.Equal(3, rha.Anterior);
            Assert.Equal("0801A1", rha.Gmd);
            Assert.Equal(75, rha.Age);
            Assert.Equal("m", rha.Sexe);
            Assert.Equal("8", rha.ModeSortie);
            Assert.True(rha.SemaineDebut);
            Assert.False(rha.SemaineFin);
            Assert.Equal("AE0001", rha.AffectionEtiologique);
            Assert.Equal(1, rha.TypeHospitalisation);
            // "12341A": the letter counts as 0.
            Assert.Equal(11, rha.ScoreDependance);
            Assert.Equal(3, rha.NbJourneesHorsWE);
            // The fixture is 237 columns: 174 fixed, 2 DAS of 6, one CSARR block of 32 and one
            // CCAM block of 19.
            Assert.Equal(new List<string> { "DAS001", "DAS002" }, rha.ListeDAS);
            ActeCSARR csarr = Assert.Single(rha.ListeActesCSARR);
            Assert.Equal("ABC+123", csarr.CodePrincipal);
            Assert.Equal("03", csarr.NombreRealisations);
            Assert.Equal("0005", csarr.DelaiDepuisEntreeDansUM);
            Assert.Equal("E1", csarr.ExtensionDocumentaire);
            ActeCCAM ccam = Assert.Single(rha.ListeActesCCAM);
            Assert.Equal("0002", ccam.DelaiDepuisEntreeDansUM);
            Assert.Equal("AHQP001", ccam.CodeCCAM);
            Assert.Equal("01", ccam.NombreRealisations);
            Assert.Equal("1", ccam.DateValiditéDeActeCompatibleAvecSemaine);
        }

        [Fact]
        public void Rha_LitLesChampsFixesEtLesBlocsDAsEtDActes()
        {
            VerifierRha(Rha.Parse(LigneRha));

            Rha sansActe = Rha.Parse(LigneRhaSansActe);
            Assert.Equal("f", sansActe.Sexe);
            Assert.Empty(sansActe.ListeDAS);
            Assert.Empty(sansActe.ListeActesCSARR);
            Assert.Empty(sansActe.ListeActesCCAM);
            // LigneRhaSansActe is 174 columns, so cutting it to 173 drops below the fixed part and
            // the line is rejected.
            Assert.Null(Rha.Parse(LigneRhaSansActe.Substring(0, 173)));
        }

        [Fact]
        public void RhaFinessGeo_NeLitQueLesLignesDuFiness()
        {
            VerifierRha(Rha.Parse("750000001", LigneRha));
            Assert.Equal("0000269", Rha.Parse("750000001", LigneRhaSansActe).NumSequencielSejour);
            // The finess overload compares against the value at 96 and rejects a line from another
            // finess.
            Assert.Null(Rha.Parse("750000002", LigneRha));
            Assert.Null(Rha.Parse("750000001", LigneRha.Substring(0, 171)));

            // ParseFinessGeo reads the finess at 96 into FinessGeo without filtering on it.
            Rha geo = Rha.ParseFinessGeo(LigneRhaSansActe);
            Assert.Equal("750000001", geo.FinessGeo);
            Assert.Equal("0000269", geo.NumSequencielSejour);
            Assert.Null(Rha.ParseFinessGeo(LigneRha.Substring(0, 171)));
        }

        [Fact]
        public void Sha_LitLeSejour()
        {
            // "S0012" splits into the type S and a duration of 12. The five characters at 31 each
            // give one field: entry mode, provenance, exit mode, destination and hospitalisation
            // type.
            Sha sha = Sha.Parse(Ligne(45, 15, "0000194", 22, "S0012", 31, "67851"));
            Assert.Equal("0000194", sha.NumSequencielSejour);
            Assert.Equal("S", sha.TypeSuite);
            Assert.Equal(12, sha.DureeSejour);
            Assert.Equal("6", sha.ModeEntree);
            Assert.Equal("7", sha.Provenance);
            Assert.Equal("8", sha.ModeSortie);
            Assert.Equal("5", sha.Destination);
            Assert.Equal("1", sha.TypeHospitalisation);
            // Letters where the duration goes leave it at 0. A 50-column line is accepted while a
            // 44-column one is not.
            Assert.Equal(0, Sha.Parse(Ligne(50, 15, "0000269", 23, "ABCD")).DureeSejour);
            Assert.Null(Sha.Parse(new string(' ', 44)));
        }

        [Fact]
        public void Sta_LitLesSignatures()
        {
            // The padded "  1" comes back trimmed as "1".
            Sta sta = Sta.Parse(Ligne(60, 0, "750000001", 15, "0000194", 22, "  1", 26, "SIGFG", 31, "SIGNATURERHS00000001", 51, "CONTROLE", 59, "X"));
            Assert.Equal("750000001", sta.Finess);
            Assert.Equal("0000194", sta.NumSequencielSejour);
            Assert.Equal("1", sta.NumSequencielRhs);
            Assert.Equal("SIGFG", sta.SignatureFG);
            Assert.Equal("SIGNATURERHS00000001", sta.SignatureRHS);
            Assert.Equal("CONTROLE", sta.SignatureControle);
            // SignatureSta runs from 26 to the end of the line, so the trailing X at 59 is
            // included.
            Assert.Equal("SIGFGSIGNATURERHS00000001CONTROLEX", sta.SignatureSta);
            Assert.Equal("0000269", Sta.Parse(Ligne(58, 15, "0000269")).NumSequencielSejour);
            // 58 columns are accepted, 57 are not.
            Assert.Null(Sta.Parse(new string(' ', 57)));
        }

        [Fact]
        public void Tra_LitLeNumeroDeSejour()
        {
            Tra tra = Tra.Parse(Ligne(53, 0, "0000194", 7, "  12345", 14, "002", 17, "ADM00000000000000001"));
            Assert.Equal("0000194", tra.NumSequenceSejour);
            Assert.Equal("12345", tra.NumSejour);
            // "002" reads as 2, and blank text gives -1.
            Assert.Equal(2, tra.NumSequenceRhs);
            Assert.Equal("ADM00000000000000001", tra.NumAdministration);
            Assert.Equal(-1, Tra.Parse(Ligne(53, 0, "0000269")).NumSequenceRhs);
            // Here a line one column longer than 53 is rejected.
            Assert.Null(Tra.Parse(new string(' ', 54)));
        }

        [Fact]
        public void AvcSSR_LitTroisChamps()
        {
            AvcSSR avc = AvcSSR.ParseLigneAvcSSR("750000001|750000002|SIGNATURE");
            Assert.Equal("750000001", avc.FinessPMSI);
            Assert.Equal("750000002", avc.FinessIPE);
            Assert.Equal("SIGNATURE", avc.SignatureAvcSSR);
            // A fourth field is ignored; with fewer than three fields the reader returns null.
            Assert.Equal("S2", AvcSSR.ParseLigneAvcSSR("A|B|S2|X").SignatureAvcSSR);
            Assert.Null(AvcSSR.ParseLigneAvcSSR("750000001|750000002"));
        }

        [Fact]
        public void InfosSejourSSRSortie_ListeLesActes()
        {
            Rha rha = Rha.Parse(LigneRha);
            InfosSejourSSRSortie sejour = new InfosSejourSSRSortie { ListeActesCCAM = rha.ListeActesCCAM, ListeActesCSARR = rha.ListeActesCSARR };
            // Each CCAM act reads as code|realisations|validity and each CSARR act as
            // code|count|delay and five more fields, each closed by ";". Without lists both give
            // "".
            Assert.Equal("AHQP001|01|1;", sejour.GetListCCAM());
            Assert.Equal("ABC+123|03|0005|10|SUP|L1|P1|P2;", sejour.GetListCSARR());
            Assert.Equal("", new InfosSejourSSRSortie().GetListCCAM());
            Assert.Equal("", new InfosSejourSSRSortie().GetListCSARR());
        }

        [Fact]
        public void VerifElemDansList_CompareLeNumeroDeSejour()
        {
            List<InfosSejourSSR> sejours = new List<InfosSejourSSR> { new InfosSejourSSR { NumSejour = "1" }, new InfosSejourSSR { NumSejour = "2" } };
            // Only NumSejour is compared, so the different NTas still matches.
            Assert.True(new InfosSejourSSR { NumSejour = "2", NTas = 5 }.VerifElemDansList(sejours));
            Assert.False(new InfosSejourSSR { NumSejour = "3" }.VerifElemDansList(sejours));

            List<InfosSejourSSRSortie> sorties = new List<InfosSejourSSRSortie> { new InfosSejourSSRSortie { NumSejour = "1" } };
            Assert.True(new InfosSejourSSRSortie { NumSejour = "1", NTas = 5 }.VerifElemDansList(sorties));
            Assert.False(new InfosSejourSSRSortie { NumSejour = "2" }.VerifElemDansList(sorties));
        }
    }
}
