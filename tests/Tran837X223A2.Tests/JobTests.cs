/*
 * Drives the main window as a user would, through the Ui helper, and checks both window state and
 * the rows stored in the database the fixture reads: startup state, file picking, translating one
 * file, translating a folder, the table viewer and deleting records. Every test starts after the
 * fixture's Empty call. Rows are read back by table name, and the levels are linked through their
 * integer key columns, from interchange down to service line adjustment.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tran837X223A2.Tests
{
    /// <summary>The jobs the main window's buttons offer, run as a user runs them.</summary>
    [Collection("SqlServer")]
    public class JobTests
    {
        /// <summary>
        /// Given by xUnit from the SqlServer collection's fixture; classes in one collection run
        /// one after another, not in parallel, so they never act on the shared data at once.
        /// </summary>
        private readonly SqlServerFixture oDb;

        public JobTests(SqlServerFixture oDb)
        {
            this.oDb = oDb;
            // xUnit creates a new instance of the class for every test, so Empty runs before each
            // test, not once per class.
            oDb.Empty();
        }

        /// <summary>
        /// The unboxing cast throws InvalidCastException unless the column's value is boxed as
        /// exactly Int32; a long value, for example, would fail.
        /// </summary>
        private static int Key(DataRow oRow, string sColumn)
        {
            return (int)oRow[sColumn];
        }

        [Fact]
        public void Start_OpensTheMainWindowReadyToPickAFile()
        {
            string sTitle = null;
            // Both flags start opposite to the expected values, so the asserts also fail if the
            // handler never sees the window.
            bool bTranslate = true, bTranFolder = false;
            // The handler closes the window, and that closing is what makes Application.Run in
            // Main return; without it the invoked Main would not return.
            Ui.Answer(oForm => oForm is TranslationForm, oForm =>
            {
                sTitle = oForm.Text;
                bTranslate = oForm.Controls["btnTranslate"].Enabled;
                bTranFolder = oForm.Controls["btnTranFolder"].Enabled;
                oForm.Close();
            });

            // Invoke gets a null target because Main is static, and null arguments because Main
            // takes none; a Main(string[]) would need an argument array instead.
            Ui.Run(() => typeof(TranslationForm).Assembly.EntryPoint.Invoke(null, null));

            Assert.Equal("Translates an X12 837 5010X223A2 EDI file into a SQL Database", sTitle);
            Assert.False(bTranslate);
            Assert.True(bTranFolder);
        }

        [Fact]
        public void PickFile_EnablesTranslateAndDisablesTranslateFromFolder()
        {
            using (TranslationForm oForm = new TranslationForm())
            {
                oForm.Show();
                // The first answer cancels the file dialog, so the text box stays empty and both
                // buttons keep their start-up state.
                Ui.AnswerDialog(oDialog => Ui.Press(oDialog, "Cancel"));
                Ui.Click(oForm, "btnEdifile");
                Assert.Equal("", oForm.Controls["txtEdiFile"].Text);
                Assert.False(oForm.Controls["btnTranslate"].Enabled);
                Assert.True(oForm.Controls["btnTranFolder"].Enabled);

                string sFile = Path.Combine(Ui.Data, "second.edi");
                // Choosing a real file then swaps the two buttons: Translate turns on and
                // Translate from folder turns off.
                Ui.PickFile(oForm, sFile);
                Assert.Equal(sFile, oForm.Controls["txtEdiFile"].Text);
                Assert.True(oForm.Controls["btnTranslate"].Enabled);
                Assert.False(oForm.Controls["btnTranFolder"].Enabled);
            }
        }

        [Fact]
        public void Translate_StoresEveryLevelLinkedToItsParent()
        {
            Ui.Translate("all_loops.x12");

            DataRow oInterchange = oDb.Single("InterchangeInbound");
            DataRow oGroup = oDb.Single("FunctionalGroupInbound");
            DataRow oHeader = oDb.Single("In_837X223_Header");
            DataRow oInfoSource = oDb.Single("In_837X223_InfoSource");
            // Sorting by the key column gives a fixed order to compare against, since a table's
            // own row order is not guaranteed.
            DataRow[] oSubscribers = oDb.Rows("In_837X223_Subscriber").Select("", "Subscriberkey");
            DataRow oDependent = oDb.Single("In_837X223_Dependent");
            DataRow[] oClaims = oDb.Rows("In_837X223_Claims").Select("", "Claimskey");
            // No sort is needed here, because only the count and the shared parent key are
            // checked.
            DataRow[] oClaimsHi = oDb.Rows("In_837X223_Claims_HI").Select();
            DataRow oOther = oDb.Single("In_837X223_OtherSubscriberInfo");
            DataRow[] oLines = oDb.Rows("In_837X223_ServiceLine").Select("", "ServiceLinekey");
            DataRow oAdjustment = oDb.Single("In_837X223_ServiceLineAdj");

            // Counts such as IEA01 and GE01 come back as strings, so they are compared with "1",
            // not with the number 1.
            Assert.Equal("000000101", oInterchange["ISA13_ControlNumber"]);
            Assert.Equal("1", oInterchange["IEA01_NoOfIncludedFuncGroups"]);
            Assert.Equal(Key(oInterchange, "InterchangeKey"), Key(oGroup, "InterchangeKey"));
            Assert.Equal("1", oGroup["GE01_NoOfTranSetsIncluded"]);
            Assert.Equal(Key(oGroup, "FunctionalGroupKey"), Key(oHeader, "FunctionalGroupKey"));
            Assert.Equal("BATCH0001", oHeader["BHT03_RefId"]);
            Assert.Equal(Key(oHeader, "Headerkey"), Key(oInfoSource, "Headerkey"));
            Assert.Equal("GENERAL HOSPITAL", oInfoSource["NM103_BillingProviderLastOrgName"]);
            Assert.Equal(new[] { "DOE", "SMITH" }, oSubscribers.Select(oRow => oRow["NM103_SubscriberLastOrgName"]));
            Assert.All(oSubscribers, oRow => Assert.Equal(Key(oInfoSource, "InfoSourcekey"), Key(oRow, "InfoSourcekey")));
            Assert.Equal(Key(oSubscribers[0], "Subscriberkey"), Key(oDependent, "Subscriberkey"));
            Assert.Equal("JANE", oDependent["NM104_PatientFirst"]);
            Assert.Equal(new[] { "PCN001", "PCN002" }, oClaims.Select(oRow => oRow["CLM01_PatientControlNo"]));
            // The dependent hangs off the first subscriber, and claim PCN001 refers to both that
            // subscriber and the dependent; PCN002 is checked only against the second subscriber.
            Assert.Equal(Key(oSubscribers[0], "Subscriberkey"), Key(oClaims[0], "Subscriberkey"));
            Assert.Equal(Key(oDependent, "Dependentkey"), Key(oClaims[0], "Dependentkey"));
            Assert.Equal(Key(oSubscribers[1], "Subscriberkey"), Key(oClaims[1], "Subscriberkey"));
            Assert.Equal(4, oClaimsHi.Length);
            Assert.All(oClaimsHi, oRow => Assert.Equal(Key(oClaims[0], "Claimskey"), Key(oRow, "ClaimsKey")));
            Assert.Equal(Key(oClaims[0], "Claimskey"), Key(oOther, "Claimskey"));
            Assert.Equal("OTHER PAYER CO", oOther["NM103_OtherPayerOrganizationName"]);
            // Codes come in key order, not sorted: 0300, 0450, 0250. The first two belong to the
            // first claim and the third to the second claim.
            Assert.Equal(new[] { "0300", "0450", "0250" }, oLines.Select(oRow => oRow["SV201_ServiceLineRevenueCode"]));
            Assert.Equal(new[] { Key(oClaims[0], "Claimskey"), Key(oClaims[0], "Claimskey"), Key(oClaims[1], "Claimskey") }, oLines.Select(oRow => Key(oRow, "Claimskey")));
            // The one adjustment belongs to the first service line and keeps its paid amount as
            // the string 200.00.
            Assert.Equal(Key(oLines[0], "ServiceLinekey"), Key(oAdjustment, "ServiceLinekey"));
            Assert.Equal("200.00", oAdjustment["SVD02_ServiceLinePaidAmount"]);
        }

        [Fact]
        public void TranslateFromFolder_TranslatesEachEdiFileOfThePickedFolder()
        {
            // A fresh temporary folder holds two EDI files with different extensions and one .csv;
            // the expected two interchanges show that the .csv adds none.
            string sFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(sFolder);
            File.Copy(Path.Combine(Ui.Data, "all_loops.x12"), Path.Combine(sFolder, "all_loops.x12"));
            File.Copy(Path.Combine(Ui.Data, "second.edi"), Path.Combine(sFolder, "second.edi"));
            File.WriteAllText(Path.Combine(sFolder, "notes.csv"), "not an 837 file");
            using (TranslationForm oForm = new TranslationForm())
            {
                oForm.Show();
                oForm.Controls["txtEdiFile"].Text = sFolder;

                // A cancelled folder dialog translates nothing.
                Ui.AnswerDialog(oDialog => Ui.Press(oDialog, "Cancel"));
                Ui.Click(oForm, "btnTranFolder");
                // Checked right after the cancelled dialog, so any rows here could only come from
                // that click.
                Assert.Empty(oDb.Rows("InterchangeInbound").Rows);

                // This time the dialog is answered with OK, and that run translates the folder.
                Ui.ClickAndConfirm(oForm, "btnTranFolder", oDialog => Ui.Press(oDialog, "OK"));
            }
            // The folder is deleted after the form is disposed; the checks below read only the
            // database.
            Directory.Delete(sFolder, true);

            DataTable oInterchanges = oDb.Rows("InterchangeInbound");
            // Sorting by CLM01 as text puts PCN201 last, at index 2, which is where the key chain
            // below starts.
            DataRow[] oClaims = oDb.Rows("In_837X223_Claims").Select("", "CLM01_PatientControlNo");
            Assert.Equal(new[] { "000000101", "000000202" }, oInterchanges.Select("", "ISA13_ControlNumber").Select(oRow => oRow["ISA13_ControlNumber"]));
            Assert.Equal(new[] { "PCN001", "PCN002", "PCN201" }, oClaims.Select(oRow => oRow["CLM01_PatientControlNo"]));

            // The second file's claim hangs off its own interchange.
            int nSubscriber = Key(oClaims[2], "Subscriberkey");
            // Each step follows one parent key upward: subscriber, info source, header, group,
            // then interchange. Single throws unless exactly one row matches.
            DataRow oSubscriber = oDb.Rows("In_837X223_Subscriber").Select("Subscriberkey = " + nSubscriber).Single();
            DataRow oInfoSource = oDb.Rows("In_837X223_InfoSource").Select("InfoSourcekey = " + Key(oSubscriber, "InfoSourcekey")).Single();
            DataRow oHeader = oDb.Rows("In_837X223_Header").Select("Headerkey = " + Key(oInfoSource, "Headerkey")).Single();
            DataRow oGroup = oDb.Rows("FunctionalGroupInbound").Select("FunctionalGroupKey = " + Key(oHeader, "FunctionalGroupKey")).Single();
            Assert.Equal("BROWN", oSubscriber["NM103_SubscriberLastOrgName"]);
            Assert.Equal("SECOND HOSPITAL", oInfoSource["NM103_BillingProviderLastOrgName"]);
            Assert.Equal("0002", oHeader["ST02_TranSetControlNo"]);
            // Ending at 000000202 rather than 000000101 shows that the second file's rows don't
            // reuse the first file's parent keys.
            Assert.Equal("000000202", oInterchanges.Select("InterchangeKey = " + Key(oGroup, "InterchangeKey")).Single()["ISA13_ControlNumber"]);
        }

        [Fact]
        public void ViewTables_OpensBesideTheMainWindowAndShowsTheStoredRows()
        {
            Ui.Translate("all_loops.x12");
            using (TranslationForm oForm = new TranslationForm())
            {
                oForm.Show();
                // Two clicks give two windows, so each click opens a new viewer rather than
                // bringing back the old one.
                Ui.Click(oForm, "btnViewTables");
                Ui.Click(oForm, "btnViewTables");

                // ToArray takes a copy, which is needed because closing a form below removes it
                // from Application.OpenForms while the loop runs.
                frmViewTables[] oViews = Application.OpenForms.OfType<frmViewTables>().ToArray();
                Assert.Equal(2, oViews.Length);
                Assert.True(oForm.Visible && !oViews[0].Modal);
                // The viewer has one combo box and one grid, so a predicate that accepts any
                // control finds them. Setting SelectedItem raises SelectedIndexChanged, which
                // fills the grid from SELECT * right away, with the table's own column names.
                Ui.Find<ComboBox>(oViews[0], oBox => true).SelectedItem = "In_837X223_Claims";
                DataGridView oGrid = Ui.Find<DataGridView>(oViews[0], oGridView => true);
                Assert.Equal(new[] { "PCN001", "PCN002" }, oGrid.Rows.Cast<DataGridViewRow>().Select(oRow => oRow.Cells["CLM01_PatientControlNo"].Value));
                foreach (frmViewTables oView in oViews)
                {
                    oView.Close();
                }
            }
        }

        [Fact]
        public void DeleteRecords_EmptiesAllElevenTables()
        {
            Ui.Translate("all_loops.x12");
            using (TranslationForm oForm = new TranslationForm())
            {
                oForm.Show();
                Ui.ClickAndConfirm(oForm, "btnDelRec");
            }

            // Every row stored by the translation above must be gone from each table in
            // SqlServerFixture.Tables after the click.
            Assert.All(SqlServerFixture.Tables, sTable => Assert.Empty(oDb.Rows(sTable).Rows));
        }
    }
}
