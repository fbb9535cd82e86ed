/*
 * Checks that translating one sample 837 file through the main window stores each segment value in
 * the expected table and column. xUnit builds a new instance of the class for each test, so the
 * constructor clears every table of the shared fixture and runs the translation again before each
 * fact. The facts then read the stored rows back in key order and compare single values, sequences
 * of values, or the absence of a value. An empty string is expected where a column got no data, so
 * such columns hold "" rather than NULL.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Tran837X223A2.Tests
{
    /// <summary>
    /// The rules the translation rests on, checked on Data/all_loops.x12 translated through the
    /// main window.
    /// </summary>
    [Collection("SqlServer")]
    public class TranslationRuleTests
    {
        /// <summary>
        /// This is the fixture shared by the SqlServer collection, so one stub server serves every
        /// test.
        /// </summary>
        private readonly SqlServerFixture oDb;

        public TranslationRuleTests(SqlServerFixture oDb)
        {
            this.oDb = oDb;
            // Clearing first stops rows from an earlier test's translation from adding to the ones
            // this test reads.
            oDb.Empty();
            // This runs the whole translation through the main window, from picking the file to
            // confirming "Done", before any fact reads the tables.
            Ui.Translate("all_loops.x12");
        }

        private DataRow[] Claims()
        {
            // An empty filter with a sort order returns every claim row ordered by Claimskey, so
            // index 0 is the first claim written and index 1 the second.
            return oDb.Rows("In_837X223_Claims").Select("", "Claimskey");
        }

        private DataRow FirstServiceLine()
        {
            // Takes the row with the lowest ServiceLinekey; indexing throws when no service line
            // was stored.
            return oDb.Rows("In_837X223_ServiceLine").Select("", "ServiceLinekey")[0];
        }

        [Fact]
        public void EachLoop_WritesIntoItsOwnColumns()
        {
            // The same NM1, N3 or REF belongs to another loop by its qualifier and by where it stands.
            string[][] sExpected =
            {
                new[] { "In_837X223_Header", "NM103_SubmitterLastOrgName", "SUBMITTER CLINIC" },
                new[] { "In_837X223_Header", "NM103_ReceiverLastOrgName", "RECEIVER PAYER" },
                new[] { "In_837X223_InfoSource", "NM103_BillingProviderLastOrgName", "GENERAL HOSPITAL" },
                new[] { "In_837X223_InfoSource", "N301_PayToProviderAddr1", "PO BOX 1" },
                new[] { "In_837X223_InfoSource", "NM103_PayToPlanLastOrgName", "PAYTO PLAN" },
                new[] { "In_837X223_Subscriber", "NM103_SubscriberLastOrgName", "DOE" },
                new[] { "In_837X223_Subscriber", "NM103_PayerLastOrgame", "ACME INSURANCE" },
                new[] { "In_837X223_Dependent", "NM104_PatientFirst", "JANE" },
                new[] { "In_837X223_Claims", "NM103_AttendingProviderLastName", "ATTEND" },
                new[] { "In_837X223_Claims", "NM103_OperatingPhysicianLastName", "OPER" },
                new[] { "In_837X223_Claims", "NM103_OtherOperatingPhysicianLastName", "OTHEROP" },
                new[] { "In_837X223_Claims", "NM103_RenderingProviderLastName", "RENDER" },
                new[] { "In_837X223_Claims", "NM103_ServiceFacilityName", "FACILITY ONE" },
                new[] { "In_837X223_Claims", "NM103_ReferringProviderLastName", "REFER" },
                new[] { "In_837X223_OtherSubscriberInfo", "NM103_OtherSubscriberLastName", "OTHERSUB" },
                new[] { "In_837X223_OtherSubscriberInfo", "NM103_OtherPayerOrganizationName", "OTHER PAYER CO" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerAttendingSecondId", "OPATTEND" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerOperatingSecondId", "OPOPER" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerOtherOperatingSecondId", "OPOTHEROP" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerServiceFacilitySecondId", "OPFACILITY" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerRenderingSecondId", "OPRENDER" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerReferringSecondId", "OPREFER" },
                new[] { "In_837X223_OtherSubscriberInfo", "REF02_OtherPayerBillingSecondId", "OPBILLING" },
                new[] { "In_837X223_ServiceLine", "LIN03_NationalDrugCode", "12345678901" },
                new[] { "In_837X223_ServiceLine", "NM103_OperatingPhysicianLastName", "LINEOP" },
                new[] { "In_837X223_ServiceLine", "NM103_OtherOperatingPhysicianLastName", "LINEOTHER" },
                new[] { "In_837X223_ServiceLine", "NM103_RenderingProviderLastName", "LINEREND" },
                new[] { "In_837X223_ServiceLine", "NM103_ReferringProviderLastName", "LINEREF" },
                new[] { "In_837X223_ServiceLineAdj", "SVD01_OtherPayerPrimaryIdfr", "OTHERPAYER1" },
            };
            // Each case holds a table, a column and the expected value.
            foreach (string[] sCase in sExpected)
            {
                DataTable oTable = oDb.Rows(sCase[0]);
                // Rows are sorted by the table's first column and the first row is read, so each
                // value is checked on the first record of its table.
                Assert.Equal(sCase[2], oTable.Select("", oTable.Columns[0].ColumnName)[0][sCase[1]]);
            }
        }

        [Fact]
        public void PerPairs_GoToTheChannelTheirQualifierNames()
        {
            // PER*IC*JANE CONTACT*TE*5551234567*EX*123*EM*JANE@EXAMPLE.COM
            DataRow oHeader = oDb.Single("In_837X223_Header");
            // Each PER value follows the qualifier in front of it: TE gives the phone, EX the
            // extension and EM the email.
            Assert.Equal("JANE CONTACT", oHeader["PER02_SubmitterContactName"]);
            Assert.Equal("5551234567", oHeader["PER0X_SubmitterPhoneNo"]);
            Assert.Equal("123", oHeader["PER0X_SubmitterPhoneExtNo"]);
            Assert.Equal("JANE@EXAMPLE.COM", oHeader["PER0X_SubmitterEmail"]);
            // The segment has no FX pair, so the fax column stays an empty string.
            Assert.Equal("", oHeader["PER0X_SubmitterFaxNo"]);

            // PER*IC*BILL CONTACT*FX*5559990000*TE*5558880000
            DataRow oInfoSource = oDb.Single("In_837X223_InfoSource");
            // Pair order does not matter: FX comes first here and still fills the fax column,
            // while TE fills the phone column.
            Assert.Equal("5559990000", oInfoSource["PER0X_BillingProviderFaxNo"]);
            Assert.Equal("5558880000", oInfoSource["PER0X_BillingProviderPhoneNo"]);
            Assert.Equal("", oInfoSource["PER0X_BillingProviderPhoneExtNo"]);
            Assert.Equal("", oInfoSource["PER0X_BillingProviderEmail"]);
        }

        [Fact]
        public void RefDtpAmtNteCrcQualifiers_PickTheirColumn_AndUnlistedOnesWriteNothing()
        {
            DataRow oClaim = Claims()[0];
            // DTP03 is stored as sent: a date range for the statement, a date with time for
            // admission, and a time alone for discharge.
            Assert.Equal("20240101-20240105", oClaim["DTP03_StatementDate"]);
            Assert.Equal("202401011200", oClaim["DTP03_HospitalizationAdmissionDate"]);
            Assert.Equal("1130", oClaim["DTP03_HospitalizationDischargeDate"]);
            Assert.Equal("20240110", oClaim["DTP03_RepricerReceivedDate"]);
            // Each REF02 value lands in the column its qualifier picks; the two sequences are
            // compared in this order.
            Assert.Equal(
                new[] { "SPECIAL1", "REFERRAL1", "PRIORAUTH1", "ORIGREF1", "REPRICED1", "ADJREPRICED1", "IDE1", "CLAIMID1", "ACCSTATE1", "MRN1", "DEMO1", "PRO1" },
                new[] { "SpecialPaymentReferenceNo", "ReferralNumber", "PriorAuthorizationNumber", "PayerClaimControlNumber", "RepricedClaimReferenceNo", "AdjRepricedClaimReferenceNo", "InvestigatDeviceExemptIdfr", "ClaimIdTransmission", "AutoAccidentState", "MedicalRecordNumber", "DemonstrationProjectIDfr", "ProApprovalNumber" }
                    .Select(sColumn => oClaim["REF02_" + sColumn]));
            Assert.Equal("BILLING NOTE", oClaim["NTE02_BillingNoteText"]);
            Assert.Equal("UPI", oClaim["NTE01_ClaimNoteRefCode"]);
            Assert.Equal("CLAIM NOTE", oClaim["NTE02_ClaimNoteText"]);
            // CRC*ZZ*Y*AV*NU*S2 is stored; the CRC*75*N*ZZ after it is not.
            Assert.Equal("Y", oClaim["CRC02_EPSDT_ConditionCodeAppliesIndicator"]);
            Assert.Equal("AV", oClaim["CRC03_EPSDT_ConditionIndicator"]);
            // DTP*999, REF*XX (claim) and REF*G2 (billing provider) write nothing.
            Assert.DoesNotContain("20000101", oClaim.ItemArray);
            Assert.DoesNotContain("NOTSTORED", oClaim.ItemArray);
            DataRow oInfoSource = oDb.Single("In_837X223_InfoSource");
            // The listed REF on the billing provider still fills its column next to the unlisted
            // one.
            Assert.Equal("123456789", oInfoSource["REF02_BillingProviderEmployerId"]);
            Assert.DoesNotContain("NOTSTORED", oInfoSource.ItemArray);

            DataRow oOther = oDb.Single("In_837X223_OtherSubscriberInfo");
            // AMT amounts are stored as text with their two decimals.
            Assert.Equal("900.00", oOther["AMT02_PayorAmountPaid"]);
            Assert.Equal("80.00", oOther["AMT02_NonCoveredChargedAmount"]);
            Assert.Equal("70.00", oOther["AMT02_RemainingPatientLiability"]);

            DataRow oLine = FirstServiceLine();
            // Line-level REF and AMT qualifiers pick columns in the service line table.
            Assert.Equal("LINECTRL", oLine["REF02_LineItemControlNumber"]);
            Assert.Equal("LINEREPRICED", oLine["REF02_RepricedLineItemRefNo"]);
            Assert.Equal("LINEADJREPRICED", oLine["REF02_AdjustedRepricedLineItemRefNo"]);
            Assert.Equal("5.00", oLine["AMT02_ServiceTaxAmount"]);
            Assert.Equal("3.00", oLine["AMT02_FacilityTaxAmount"]);
        }

        [Fact]
        public void PrincipalHi_FillsTheClaim_OtherHiGiveOneRowPerComposite()
        {
            DataRow[] oClaims = Claims();
            // The first claim's principal HI uses ABK and the second claim's uses BK; both fill
            // the same two claim columns.
            Assert.Equal("ABK", oClaims[0]["HI01_01_PrincipalDiagnosisQlfr"]);
            Assert.Equal("I10", oClaims[0]["HI01_02_PrincipalDiagnosisCode"]);
            Assert.Equal("BK", oClaims[1]["HI01_01_PrincipalDiagnosisQlfr"]);
            Assert.Equal("4019", oClaims[1]["HI01_02_PrincipalDiagnosisCode"]);

            // HI*BH:A1:D8:20240101*BH:A2:D8:20240102*BE:80:::150.00 and HI*ABF:E785:::::::Y
            DataRow[] oRows = oDb.Rows("In_837X223_Claims_HI").Select("", "ClaimsHikey");
            Assert.Equal(new[] { "BH", "BH", "BE", "ABF" }, oRows.Select(oRow => oRow["HI0X_01_CodeListQlfr"]));
            Assert.Equal(new[] { "A1", "A2", "80", "E785" }, oRows.Select(oRow => oRow["HI0X_02_IndustryCode"]));
            // Parts keep their position: the second composite's date qualifier and date go to
            // parts 3 and 4, the BE amount goes to part 5 after two empty parts, and the ABF flag
            // goes to part 9.
            Assert.Equal("D8", oRows[1]["HI0X_03_DateTimeQlfr"]);
            Assert.Equal("20240102", oRows[1]["HI0X_04_DateTime"]);
            Assert.Equal("150.00", oRows[2]["HI0X_05_MonetaryAmount"]);
            Assert.Equal("Y", oRows[3]["HI0X_09_YesNoResponseCode"]);
        }

        [Fact]
        public void SubscriberWithoutPatientLoop_GivesItsClaimNoPatientKey()
        {
            DataRow[] oClaims = Claims();
            // The claim under the patient loop carries the key of the Dependent row.
            Assert.Equal((int)oDb.Single("In_837X223_Dependent")["Dependentkey"], (int)oClaims[0]["Dependentkey"]);
            // The (int) cast would throw on DBNull, so this also checks that the subscriber-only
            // claim holds the number 0, not NULL.
            Assert.Equal(0, (int)oClaims[1]["Dependentkey"]);
        }

        [Fact]
        public void CompositeParts_LandInTheirOwnColumns()
        {
            // CLM05 11:A:1 keeps parts 1 and 3.
            DataRow oClaim = Claims()[0];
            Assert.Equal("11", oClaim["CLM05_01_PlaceOfServiceCode"]);
            Assert.Equal("1", oClaim["CLM05_03_ClaimFrequencyCode"]);

            // SV202 and SVD03 HC:80053:25:59:GT:XU:LAB PANEL, CTP05 UN, REF04 2U:LINEPAYER1.
            string[] sParts = { "HC", "80053", "25", "59", "GT", "XU", "LAB PANEL" };
            DataRow oLine = FirstServiceLine();
            // Parts 1 to 7 map to columns by their number and are compared in order.
            Assert.Equal(sParts, new[] { "01_ProductServiceIdQlfr", "02_ProcedureCode", "03_ProcedureModifier1", "04_ProcedureModifier2", "05_ProcedureModifier3", "06_ProcedureModifier4", "07_ServiceDescription" }
                .Select(sColumn => oLine["SV202_" + sColumn]));
            DataRow oAdjustment = oDb.Single("In_837X223_ServiceLineAdj");
            // The adjustment table names parts 4 and 7 differently from the service line table, so
            // its columns are listed on their own.
            Assert.Equal(sParts, new[] { "01_ProductServiceIdQlfr", "02_ProcedureCode", "03_ProcedureModifier1", "04_ProcedurModifier2", "05_ProcedureModifier3", "06_ProcedureModifier4", "07_ProcedureCodeDesc" }
                .Select(sColumn => oAdjustment["SVD03_" + sColumn]));
            Assert.Equal("UN", oLine["CTP05_01_UnitMeasurementCode"]);
            // Of REF04 2U:LINEPAYER1, only part 2 is checked, in its own column.
            Assert.Equal("LINEPAYER1", oLine["REF04_02_OperatingPhysicianSecondaryPayerID"]);
        }
    }
}
