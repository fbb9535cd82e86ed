/*
 * Writes one parsed segment of an 837 institutional claim into SQL Server tables, picking the
 * target first by the segment's loop ID and then by its segment tag. The first segment of a loop
 * (CLM, SBR, LX, SVD) inserts a row whose remaining columns start as empty strings, and saves the
 * new identity in a form field. Later segments in that loop update the row that field names. Keys
 * chain parent to child: claim to HI, other-subscriber and service-line rows, and service line to
 * adjustment rows. Segments must therefore arrive in file order, over the form's already-open
 * connection.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Edidev.FrameworkEDIx64;

namespace Tran837X223A2
{
    public partial class TranslationForm : Form
    {
        /// <summary>
        /// Called once per segment. Besides the segment, everything it uses lives in the form's
        /// fields: the open connection oConnection, the data adapters that carry each command, and
        /// the running keys nSubscriberkey, nDependentkey, nClaimskey, nOtherSubscriberInfokey,
        /// nServiceLinekey and nServiceLineAdjkey. It returns nothing. Its effects are the rows it
        /// inserts or updates and the key fields it overwrites after each insert. Nothing here
        /// catches exceptions. A SqlException from a command, or a FormatException or
        /// OverflowException from parsing a returned key, reaches the caller, which decides whether
        /// to go on with the next segment.
        /// </summary>
        private void Proc_2300_Claim(ref ediDataSegment oSegment, string sConnection)
        {
            string sSegID;
            string sLoopID;
            string sSQL;
            // sQlfr holds a qualifier read from the segment when the segment's meaning depends on
            // one. For DTP, REF, NTE, CRC and AMT that is element 1; for HI it is component 1 of
            // HI01. Each branch that needs it reads it afresh right before comparing. Because it
            // is a local, no value carries over from one call to the next. Qualifier logic
            // therefore always sees the current segment's code, never one left by an earlier
            // segment.
            string sQlfr;
            // ID is the segment tag, such as CLM, DTP or REF. The branches below compare it as
            // exact, case-sensitive text, so a tag of "ref" or "Ref" would match no branch and the
            // segment would write nothing.
            sSegID = oSegment.ID;
            // The loop ID, not the segment tag, is what separates segments that share a tag. A REF
            // in loop 2300 updates the claim row, a REF in 2330B updates the other-subscriber row,
            // and a REF in 2420A updates the service line row. The loop IDs below follow the 837
            // institutional layout, with letter suffixes for sibling loops such as 2310A to 2310F.
            // The segment itself supplies the loop ID through its LoopID property.
            sLoopID = oSegment.LoopID;
            // Both strings start empty. Every branch that runs SQL assigns its own statement text
            // before building the command, and every qualifier-driven branch rereads sQlfr before
            // testing it. So these starting values are only what a call sees when its loop or
            // segment matches nothing, and in that case neither is used.
            sQlfr = "";
            sSQL = "";

            // A C# switch on a string compares ordinally and case-sensitively. A loop ID not
            // listed here matches no case, and the call ends without touching the database. That
            // covers header loops, subscriber and patient loops, and a value such as "2300 " with
            // a trailing space. Inside each case an unrecognised segment tag likewise falls
            // through every if/else test and writes nothing. Adding support for a new loop means
            // adding a case; adding a segment means adding a branch inside the right case.
            switch (sLoopID)
            {
                #region Claim
                // Claim header loop. CLM has to be the first segment handled for each claim,
                // because it creates the row that every other branch in this case updates through
                // nClaimskey. A DTP, REF or other claim segment handled before that claim's CLM
                // updates whatever row nClaimskey still names. That is the previous claim's row if
                // there was one, or no row at all if the field holds a key that matches nothing.
                case "2300":
                    // CLM is the only segment in this loop that inserts. Every other branch in
                    // this case, and every branch in the 2310 provider loops, updates the row it
                    // creates.
                    if (sSegID == "CLM")
                    {
                        // One INSERT fills every claim-level column, including the columns later
                        // completed by DTP, CL1, REF and the other claim segments and by the 2310
                        // provider loops. A SELECT scope_identity() in the same batch then hands
                        // back the new key. The column list and the VALUES list pair up by
                        // position, while each @name pairs with an AddWithValue call by name. A
                        // parameter used in the SQL but never added makes SQL Server reject the
                        // whole batch with an undeclared-variable error, so all three lists have
                        // to change together.
                        sSQL =
                        @"INSERT INTO [In_837X223_Claims] (Subscriberkey, Dependentkey, CLM01_PatientControlNo, CLM02_TotalClaimChargeAmount, 
                        CLM05_01_PlaceOfServiceCode, CLM05_03_ClaimFrequencyCode, CLM07_PlanParticipationCode, 
                        CLM08_BenefitsAssignmentCertIndicator, CLM09_ReleaseOfInformationCode, 
                        CLM20_DelayReasonCode, DTP03_HospitalizationAdmissionDate, DTP03_StatementDate, 
                        DTP03_HospitalizationDischargeDate, DTP03_RepricerReceivedDate, 
                        CL101_AdmissionTypeCode, CL102_AdmissionSourceCode, CL103_PatientStatusCode, 
                        PWK01_AttachmentReportTypeCode, PWK02_AttachmentTransmissionCode, PWK06_AttachmentControlNo, CN101_ContractTypeCode, 
                        CN102_ContractAmount, CN103_ContractPercentage, CN104_ContractCode, CN105_TermsDiscountPercent, 
                        CN106_ContractVersionIDfr, AMT02_PatientResponsibilityAmount, REF02_SpecialPaymentReferenceNo,  
                        REF02_ReferralNumber, REF02_PriorAuthorizationNumber, REF02_PayerClaimControlNumber, 
                        REF02_RepricedClaimReferenceNo, 
                        REF02_AdjRepricedClaimReferenceNo, REF02_InvestigatDeviceExemptIdfr, 
                        REF02_ClaimIdTransmission, REF02_AutoAccidentState, REF02_MedicalRecordNumber, REF02_DemonstrationProjectIDfr, 
                        REF02_ProApprovalNumber, K301_FileInformation, NTE01_ClaimNoteRefCode, NTE02_ClaimNoteText, NTE02_BillingNoteText,
                        CRC02_EPSDT_ConditionCodeAppliesIndicator, CRC03_EPSDT_ConditionIndicator, CRC04_EPSDT_ConditionIndicator2, CRC05_EPSDT_ConditionIndicator3, 
                        HI01_01_PrincipalDiagnosisQlfr, HI01_02_PrincipalDiagnosisCode, HI01_09_YesNoResponseCode,
                        HCP01_PricingMethodology, HCP02_RepricedAllowedAmount, 
                        HCP03_RepricedSavingAmount, HCP04_RepricingOrganizationIDfr, HCP05_RepricingPerDiemFlatRateAmount, 
                        HCP06_RepricedApprovAmbPatientGroupCode, HCP07_RepricedApprovAmbPatientGroupAmount, 
                        HCP08_RepricedApprovedRevenueCode, HCP11_UnitMeasureCode, HCP12_RepricedApprovedServiceUnitCode,
                        HCP13_RejectReasonCode, HCP14_PolicyComplianceCode, HCP15_ExceptionCode, 
                        NM103_AttendingProviderLastName, NM104_AttendingProviderFirst, 
                        NM105_AttendingProviderMiddle, NM107_AttendingProviderSuffix, NM109_AttendingProviderIDfr, 
                        PRV03_AttendingProviderTaxonomyCode, REF01_AttendingProviderSecondaryIdQlfr, REF02_AttendingProviderSecondaryId,
                        NM103_OperatingPhysicianLastName, NM104_OperatingPhysicianFirst, NM105_OperatingPhysicianMiddle, 
                        NM107_OperatingPhysicianSuffix, NM109_OperatingPhysicianIDfr, REF01_OperatingPhysicianSecondaryIdQlfr, 
                        REF02_OperatingPhysicianSecondaryId, 
                        NM103_OtherOperatingPhysicianLastName, NM104_OtherOperatingPhysicianFirst, NM105_OtherOperatingPhysicianMiddle, 
                        NM107_OtherOperatingPhysicianSuffix, NM109_OtherOperatingPhysicianIDfr, REF01_OtherOperatingPhysicianSecondaryIdQlfr, 
                        REF02_OtherOperatingPhysicianSecondaryId, 
                        NM103_RenderingProviderLastName, NM104_RenderingProviderFirst, 
                        NM105_RenderingProviderMiddle, NM107_RenderingProviderSuffix, NM109_RenderingProviderIDfr, 
                        REF01_RenderingProviderSecondaryIdQlfr, REF02_RenderingProviderSecondaryId, 
                        NM103_ServiceFacilityName, NM109_ServiceFacilityIDfr, N301_ServiceFacilityAddress1, N302_ServiceFacilityAddress2, 
                        N401_ServiceFacilityCity, N402_ServiceFacilityState, N403_ServiceFacilityZip, N404_ServiceFacilityCountryCode, 
                        N407_ServiceFacilityCountrySub, REF01_ServiceFacilityyIdQlfr, REF02_ServiceFacilityIdentification,
                        NM103_ReferringProviderLastName, NM104_ReferringProviderFirst, NM105_ReferringProviderMiddle, NM107_ReferringProviderSuffix, 
                        NM109_ReferringProviderIDfr, REF01_ReferringProviderSecondaryIdQlfr, REF02_ReferringProviderSecondaryId) 
                        values 
                        (@Subscriberkey, @Dependentkey, @CLM01_PatientControlNo, @CLM02_TotalClaimChargeAmount, 
                        @CLM05_01_PlaceOfServiceCode, @CLM05_03_ClaimFrequencyCode, @CLM07_PlanParticipationCode, 
                        @CLM08_BenefitsAssignmentCertIndicator, @CLM09_ReleaseOfInformationCode, 
                        @CLM20_DelayReasonCode, @DTP03_HospitalizationAdmissionDate, @DTP03_StatementDate,
                        @DTP03_HospitalizationDischargeDate, @DTP03_RepricerReceivedDate, 
                        @CL101_AdmissionTypeCode, @CL102_AdmissionSourceCode, @CL103_PatientStatusCode, 
                        @PWK01_AttachmentReportTypeCode, @PWK02_AttachmentTransmissionCode, @PWK06_AttachmentControlNo, @CN101_ContractTypeCode, 
                        @CN102_ContractAmount, @CN103_ContractPercentage, @CN104_ContractCode, @CN105_TermsDiscountPercent, 
                        @CN106_ContractVersionIDfr, @AMT02_PatientResponsibilityAmount, @REF02_SpecialPaymentReferenceNo, 
                        @REF02_ReferralNumber, @REF02_PriorAuthorizationNumber, @REF02_PayerClaimControlNumber, 
                        @REF02_RepricedClaimReferenceNo, 
                        @REF02_AdjRepricedClaimReferenceNo, @REF02_InvestigatDeviceExemptIdfr, 
                        @REF02_ClaimIdTransmission, @REF02_AutoAccidentState, @REF02_MedicalRecordNumber, @REF02_DemonstrationProjectIDfr, 
                        @REF02_ProApprovalNumber, @K301_FileInformation, @NTE01_ClaimNoteRefCode, @NTE02_ClaimNoteText, @NTE02_BillingNoteText,
                        @CRC02_EPSDT_ConditionCodeAppliesIndicator, @CRC03_EPSDT_ConditionIndicator, @CRC04_EPSDT_ConditionIndicator2, @CRC05_EPSDT_ConditionIndicator3,
                        @HI01_01_PrincipalDiagnosisQlfr, @HI01_02_PrincipalDiagnosisCode, @HI01_09_YesNoResponseCode,
                        @HCP01_PricingMethodology, @HCP02_RepricedAllowedAmount, 
                        @HCP03_RepricedSavingAmount, @HCP04_RepricingOrganizationIDfr, @HCP05_RepricingPerDiemFlatRateAmount, 
                        @HCP06_RepricedApprovAmbPatientGroupCode, @HCP07_RepricedApprovAmbPatientGroupAmount, 
                        @HCP08_RepricedApprovedRevenueCode, @HCP11_UnitMeasureCode, @HCP12_RepricedApprovedServiceUnitCode,
                        @HCP13_RejectReasonCode, @HCP14_PolicyComplianceCode, @HCP15_ExceptionCode, 
                        @NM103_AttendingProviderLastName, @NM104_AttendingProviderFirst, 
                        @NM105_AttendingProviderMiddle, @NM107_AttendingProviderSuffix, @NM109_AttendingProviderIDfr, 
                        @PRV03_AttendingProviderTaxonomyCode, @REF01_AttendingProviderSecondaryIdQlfr, @REF02_AttendingProviderSecondaryId,
                        @NM103_OperatingPhysicianLastName, @NM104_OperatingPhysicianFirst, @NM105_OperatingPhysicianMiddle, 
                        @NM107_OperatingPhysicianSuffix, @NM109_OperatingPhysicianIDfr, @REF01_OperatingPhysicianSecondaryIdQlfr, 
                        @REF02_OperatingPhysicianSecondaryId, 
                        @NM103_OtherOperatingPhysicianLastName, @NM104_OtherOperatingPhysicianFirst, @NM105_OtherOperatingPhysicianMiddle, 
                        @NM107_OtherOperatingPhysicianSuffix, @NM109_OtherOperatingPhysicianIDfr, @REF01_OtherOperatingPhysicianSecondaryIdQlfr, 
                        @REF02_OtherOperatingPhysicianSecondaryId, 
                        @NM103_RenderingProviderLastName, @NM104_RenderingProviderFirst, 
                        @NM105_RenderingProviderMiddle, @NM107_RenderingProviderSuffix, @NM109_RenderingProviderIDfr, 
                        @REF01_RenderingProviderSecondaryIdQlfr, @REF02_RenderingProviderSecondaryId, 
                        @NM103_ServiceFacilityName, @NM109_ServiceFacilityIDfr, @N301_ServiceFacilityAddress1, @N302_ServiceFacilityAddress2, 
                        @N401_ServiceFacilityCity, @N402_ServiceFacilityState, @N403_ServiceFacilityZip, @N404_ServiceFacilityCountryCode, 
                        @N407_ServiceFacilityCountrySub, @REF01_ServiceFacilityyIdQlfr, @REF02_ServiceFacilityIdentification,
                        @NM103_ReferringProviderLastName, @NM104_ReferringProviderFirst, @NM105_ReferringProviderMiddle, @NM107_ReferringProviderSuffix, 
                        @NM109_ReferringProviderIDfr, @REF01_ReferringProviderSecondaryIdQlfr, @REF02_ReferringProviderSecondaryId);
                        SELECT scope_identity()";

                        // A new SqlCommand replaces the adapter's InsertCommand on every CLM. The
                        // adapter only carries the command here. The command is run directly with
                        // ExecuteScalar, not through the adapter's Update, so no DataTable or
                        // DataSet takes part. ExecuteScalar does not open the connection itself,
                        // so oConnection must already be open when segments start arriving. If it
                        // is closed, ADO.NET throws InvalidOperationException.
                        oDaClaims.InsertCommand = new SqlCommand(sSQL, oConnection);
                        // nSubscriberkey and nDependentkey link the claim to rows stored while the
                        // subscriber and patient segments were handled. They are read as they
                        // stand at the moment the CLM arrives. Those earlier loops must therefore
                        // be processed before this claim's CLM, or the claim links to the previous
                        // subscriber's rows. Each value is passed as whatever type the field has,
                        // unlike the segment values that follow, which are all strings.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);
                        // get_DataElementValue(n, 0) reads element n of the segment as one value.
                        // Throughout this method the code passes 0 as the second argument for
                        // simple elements, and a component number for composites such as CLM05
                        // just below. CLM01 goes in as sent. Nothing here trims it or checks it
                        // for uniqueness, so two claims with the same control number become two
                        // separate rows.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM01_PatientControlNo", oSegment.get_DataElementValue(1, 0));
                        // Values read from the segment are strings, so AddWithValue infers
                        // NVarChar parameters for them. If the table uses a numeric or date type
                        // for a column, SQL Server does the conversion when the row is written,
                        // and a value it can't convert makes the INSERT fail. An amount such as
                        // "1250.75" is passed exactly as that text.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM02_TotalClaimChargeAmount", oSegment.get_DataElementValue(2, 0));
                        // CLM05 is a composite. Component 1 and component 3 are read, and
                        // component 2 is skipped. Example: for a CLM05 whose components are "11",
                        // "A" and "1", the place-of-service column gets "11" and the frequency
                        // column gets "1". The "A" is not stored anywhere.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM05_01_PlaceOfServiceCode", oSegment.get_DataElementValue(5, 1));
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM05_03_ClaimFrequencyCode", oSegment.get_DataElementValue(5, 3));
                        // CLM06 and CLM10 to CLM19 are not read. Besides CLM01 and CLM02, the
                        // insert takes CLM05-1, CLM05-3, CLM07, CLM08, CLM09 and CLM20. Each
                        // element is read by its absolute position, so skipping some never shifts
                        // the index of the ones that are read.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM07_PlanParticipationCode", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM08_BenefitsAssignmentCertIndicator", oSegment.get_DataElementValue(8, 0));
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM09_ReleaseOfInformationCode", oSegment.get_DataElementValue(9, 0));

                        // CLM20 is read directly as position 20. Positions 10 to 19 are skipped
                        // without affecting this index, so the delay reason code comes from the
                        // twentieth element no matter how many of the elements before it are
                        // empty.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CLM20_DelayReasonCode", oSegment.get_DataElementValue(20, 0));
                        // From here on every value is an empty string. These columns are filled by
                        // the segments that follow CLM in loop 2300 and by the 2310 loops, each
                        // through its own UPDATE further down. A segment that never appears for
                        // this claim leaves its column at the empty string written here. Each
                        // later UPDATE touches only its own columns, so the order in which those
                        // segments arrive after CLM doesn't matter.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@DTP03_HospitalizationAdmissionDate", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@DTP03_StatementDate", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@DTP03_HospitalizationDischargeDate", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@DTP03_RepricerReceivedDate", "");
                        // CL101 to CL103 are set together by the CL1 branch, in one statement.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CL101_AdmissionTypeCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CL102_AdmissionSourceCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CL103_PatientStatusCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@PWK01_AttachmentReportTypeCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@PWK02_AttachmentTransmissionCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@PWK06_AttachmentControlNo", "");
                        // The six CN1 columns are written as one group when a CN1 arrives. A
                        // second CN1 for the same claim replaces all six.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN101_ContractTypeCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN102_ContractAmount", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN103_ContractPercentage", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN104_ContractCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN105_TermsDiscountPercent", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CN106_ContractVersionIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@AMT02_PatientResponsibilityAmount", "");
                        // Twelve REF columns follow, one for each REF01 qualifier the 2300 REF
                        // branch recognises. A REF with any other qualifier leaves all twelve as
                        // they are.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_SpecialPaymentReferenceNo", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_ReferralNumber", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_PriorAuthorizationNumber", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_PayerClaimControlNumber", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_RepricedClaimReferenceNo", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_AdjRepricedClaimReferenceNo", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_InvestigatDeviceExemptIdfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_ClaimIdTransmission", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_AutoAccidentState", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_MedicalRecordNumber", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_DemonstrationProjectIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_ProApprovalNumber", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@K301_FileInformation", "");
                        // The NTE columns are split by qualifier. ADD fills only the billing note
                        // column; any other NTE01 fills both the claim note code and the claim
                        // note text.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NTE01_ClaimNoteRefCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NTE02_ClaimNoteText", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NTE02_BillingNoteText", "");
                        // The four CRC columns are set only by a CRC whose CRC01 is exactly "ZZ".
                        // A CRC with any other first element leaves them empty.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CRC02_EPSDT_ConditionCodeAppliesIndicator", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CRC03_EPSDT_ConditionIndicator", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CRC04_EPSDT_ConditionIndicator2", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@CRC05_EPSDT_ConditionIndicator3", "");
                        // The three HI01 columns receive values only from an HI whose HI01
                        // component 1 is ABK or BK. Every other HI segment inserts rows into the
                        // Claims_HI table, keyed by nClaimskey, and leaves these three columns
                        // alone.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HI01_01_PrincipalDiagnosisQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HI01_02_PrincipalDiagnosisCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HI01_09_YesNoResponseCode", "");
                        // The claim-level HCP branch later fills these thirteen columns. The claim
                        // table has no columns for HCP09 or HCP10, so those two elements are not
                        // stored for a claim.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP01_PricingMethodology", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP02_RepricedAllowedAmount", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP03_RepricedSavingAmount", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP04_RepricingOrganizationIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP05_RepricingPerDiemFlatRateAmount", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP06_RepricedApprovAmbPatientGroupCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP07_RepricedApprovAmbPatientGroupAmount", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP08_RepricedApprovedRevenueCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP11_UnitMeasureCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP12_RepricedApprovedServiceUnitCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP13_RejectReasonCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP14_PolicyComplianceCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@HCP15_ExceptionCode", "");
                        // Provider columns. 2310A fills the attending columns, 2310B operating,
                        // 2310C other operating, 2310D rendering, 2310E service facility and 2310F
                        // referring. All of them update this same row by nClaimskey, so no
                        // provider rows exist apart from the claim.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_AttendingProviderLastName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM104_AttendingProviderFirst", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM105_AttendingProviderMiddle", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM107_AttendingProviderSuffix", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_AttendingProviderIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@PRV03_AttendingProviderTaxonomyCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_AttendingProviderSecondaryIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_AttendingProviderSecondaryId", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_OperatingPhysicianLastName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM104_OperatingPhysicianFirst", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM105_OperatingPhysicianMiddle", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM107_OperatingPhysicianSuffix", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_OperatingPhysicianIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_OperatingPhysicianSecondaryIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_OperatingPhysicianSecondaryId", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_OtherOperatingPhysicianLastName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM104_OtherOperatingPhysicianFirst", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM105_OtherOperatingPhysicianMiddle", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM107_OtherOperatingPhysicianSuffix", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_OtherOperatingPhysicianIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_OtherOperatingPhysicianSecondaryIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_OtherOperatingPhysicianSecondaryId", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_RenderingProviderLastName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM104_RenderingProviderFirst", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM105_RenderingProviderMiddle", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM107_RenderingProviderSuffix", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_RenderingProviderIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_RenderingProviderSecondaryIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_RenderingProviderSecondaryId", "");
                        // Service facility columns are filled by four segments in loop 2310E: NM1,
                        // N3, N4 and REF. Each touches only its own columns, so they can arrive in
                        // any order after the CLM.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_ServiceFacilityName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_ServiceFacilityIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N301_ServiceFacilityAddress1", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N302_ServiceFacilityAddress2", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N401_ServiceFacilityCity", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N402_ServiceFacilityState", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N403_ServiceFacilityZip", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N404_ServiceFacilityCountryCode", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@N407_ServiceFacilityCountrySub", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_ServiceFacilityyIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_ServiceFacilityIdentification", "");
                        // The referring provider columns are the last group. Loop 2310F fills them
                        // with its NM1 and REF segments.
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM103_ReferringProviderLastName", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM104_ReferringProviderFirst", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM105_ReferringProviderMiddle", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM107_ReferringProviderSuffix", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@NM109_ReferringProviderIDfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF01_ReferringProviderSecondaryIdQlfr", "");
                        oDaClaims.InsertCommand.Parameters.AddWithValue("@REF02_ReferringProviderSecondaryId", "");

                        // ExecuteScalar returns the first column of the first row of the first
                        // result set. The INSERT produces no result set, so the value returned is
                        // scope_identity() from the SELECT. It comes back as a decimal, because
                        // scope_identity() is numeric. ToString then int.Parse turns, for example,
                        // 1042 into the int 1042, and a key above 2,147,483,647 throws
                        // OverflowException. scope_identity() ignores identities created by
                        // triggers in other scopes, so the key saved is the claim row's own. It
                        // stays in nClaimskey until the next CLM.
                        nClaimskey = int.Parse(oDaClaims.InsertCommand.ExecuteScalar().ToString());
                    }
                    else if (sSegID == "DTP")
                    {
                        // The one-argument overload reads DTP01 as a whole. That qualifier alone
                        // picks the column. DTP02, the format code, is not stored for claim dates.
                        // A DTP01 that is not one of the four codes below writes nothing, and the
                        // claim's date columns keep their current values.
                        sQlfr = oSegment.get_DataElementValue(1);
                        // The comparison is exact text, so "096" matches and "96" would not.
                        if (sQlfr == "096")
                        {
                            // Each date has its own single-column UPDATE, so dates already set on
                            // the row are kept. A second DTP with the same qualifier on the same
                            // claim replaces the first, because both write the same column.
                            sSQL = "UPDATE [In_837X223_Claims] SET DTP03_HospitalizationDischargeDate = @DTP03_HospitalizationDischargeDate where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            // DTP03 is stored unchanged. A range value stays one string, with no
                            // split into start and end, and no conversion is done here.
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@DTP03_HospitalizationDischargeDate", oSegment.get_DataElementValue(3, 0));
                            // The row is found by the key saved at the last CLM. ExecuteNonQuery's
                            // affected-row count is discarded, so an update that matches no row
                            // finishes without any error or message.
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "434")
                        {
                            // Qualifier 434 writes the statement date column. A DTP03 that holds a
                            // range is kept as one string here as well, so whatever reads this
                            // column has to handle both single dates and ranges.
                            sSQL = "UPDATE [In_837X223_Claims] SET DTP03_StatementDate = @DTP03_StatementDate where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@DTP03_StatementDate", oSegment.get_DataElementValue(3, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "435")
                        {
                            // Qualifier 435 writes the admission date column. The earlier branches
                            // don't change it, and only a later 435 on the same claim overwrites
                            // it.
                            sSQL = "UPDATE [In_837X223_Claims] SET DTP03_HospitalizationAdmissionDate = @DTP03_HospitalizationAdmissionDate where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@DTP03_HospitalizationAdmissionDate", oSegment.get_DataElementValue(3, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "050")
                        {
                            // Qualifier 050 writes the repricer received date column. It is the
                            // last of the four claim-level date qualifiers this branch recognises.
                            sSQL = "UPDATE [In_837X223_Claims] SET DTP03_RepricerReceivedDate = @DTP03_RepricerReceivedDate where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@DTP03_RepricerReceivedDate", oSegment.get_DataElementValue(3, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "CL1")
                    {
                        // CL101, CL102 and CL103 are written in one statement. A CL1 that sends
                        // only CL101 therefore still sets the other two columns, to whatever the
                        // segment yields for those positions. CL104 and later are not read.
                        sSQL = @"UPDATE [In_837X223_Claims] SET CL101_AdmissionTypeCode = @CL101_AdmissionTypeCode, 
                        CL102_AdmissionSourceCode = @CL102_AdmissionSourceCode, CL103_PatientStatusCode = @CL103_PatientStatusCode
                        where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CL101_AdmissionTypeCode", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CL102_AdmissionSourceCode", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CL103_PatientStatusCode", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "PWK")
                    {
                        // Claim-level PWK keeps elements 1, 2 and 6, and skips 3 to 5. Each PWK
                        // rewrites the same three columns. When a claim carries several attachment
                        // segments, only the last one's values remain on the row.
                        sSQL = @"UPDATE [In_837X223_Claims] SET PWK01_AttachmentReportTypeCode = @PWK01_AttachmentReportTypeCode, 
                        PWK02_AttachmentTransmissionCode = @PWK02_AttachmentTransmissionCode, PWK06_AttachmentControlNo = @PWK06_AttachmentControlNo 
                        where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@PWK01_AttachmentReportTypeCode", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@PWK02_AttachmentTransmissionCode", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@PWK06_AttachmentControlNo", oSegment.get_DataElementValue(6, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "CN1")
                    {
                        // CN1 elements 1 to 6 land in CN101 to CN106 by position. Because all six
                        // are set together, a CN1 that omits trailing elements overwrites those
                        // columns with whatever the segment yields for absent positions.
                        sSQL = @"UPDATE [In_837X223_Claims] SET CN101_ContractTypeCode = @CN101_ContractTypeCode, CN102_ContractAmount = @CN102_ContractAmount, 
                        CN103_ContractPercentage = @CN103_ContractPercentage, CN104_ContractCode = @CN104_ContractCode, 
                        CN105_TermsDiscountPercent = @CN105_TermsDiscountPercent, CN106_ContractVersionIDfr = @CN106_ContractVersionIDfr
                        where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN101_ContractTypeCode", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN102_ContractAmount", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN103_ContractPercentage", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN104_ContractCode", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN105_TermsDiscountPercent", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@CN106_ContractVersionIDfr", oSegment.get_DataElementValue(6, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "AMT")
                    {
                        // There is no qualifier check at claim level. Any AMT in loop 2300 is
                        // stored as patient responsibility, and a later AMT in the same loop
                        // replaces it. In loop 2320, by contrast, AMT01 selects one of three
                        // columns and unrecognised qualifiers are dropped.
                        sSQL = @"UPDATE [In_837X223_Claims] SET AMT02_PatientResponsibilityAmount = @AMT02_PatientResponsibilityAmount
                        where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@AMT02_PatientResponsibilityAmount", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 picks the target column. Twelve qualifiers are recognised. Each
                        // stores only REF02, so REF01 itself is not kept for these, because the
                        // column name already identifies it. A REF with any other qualifier is
                        // dropped without writing anything.
                        sQlfr = oSegment.get_DataElementValue(1);
                        if (sQlfr == "4N")
                        {
                            // 4N stores REF02 in the special payment reference column. The match
                            // is exact, so lower-case "4n" is treated as unrecognised.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_SpecialPaymentReferenceNo = @REF02_SpecialPaymentReferenceNo where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_SpecialPaymentReferenceNo", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "9F")
                        {
                            // 9F and G1 also occur in loop 2330B. Because the loop ID is matched
                            // before the segment tag, those occurrences go to the other-subscriber
                            // table and never reach these claim columns.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_ReferralNumber = @REF02_ReferralNumber where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_ReferralNumber", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "G1")
                        {
                            // G1 writes the prior authorization column. A second G1 on the same
                            // claim overwrites it, so only one prior authorization number is kept
                            // per claim.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_PriorAuthorizationNumber = @REF02_PriorAuthorizationNumber where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_PriorAuthorizationNumber", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "F8")
                        {
                            // F8 stores the payer claim control number. The same qualifier in loop
                            // 2330B goes to a separate column on the other-subscriber row.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_PayerClaimControlNumber = @REF02_PayerClaimControlNumber where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_PayerClaimControlNumber", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "9A")
                        {
                            // 9A and 9C feed two separate repriced reference columns, so both can
                            // be present on one claim without replacing each other.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_RepricedClaimReferenceNo = @REF02_RepricedClaimReferenceNo where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_RepricedClaimReferenceNo", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "9C")
                        {
                            // 9C writes the adjusted repriced claim reference column. Only REF02
                            // is taken; REF03 and REF04 are not read by any branch of this REF
                            // handling.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_AdjRepricedClaimReferenceNo = @REF02_AdjRepricedClaimReferenceNo where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_AdjRepricedClaimReferenceNo", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "LX")
                        {
                            // LX writes the investigational device exemption column. This is the
                            // REF qualifier "LX", not the LX segment that starts a service line in
                            // loop 2400.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_InvestigatDeviceExemptIdfr = @REF02_InvestigatDeviceExemptIdfr where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_InvestigatDeviceExemptIdfr", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "D9")
                        {
                            // D9 writes the claim ID transmission column.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_ClaimIdTransmission = @REF02_ClaimIdTransmission where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_ClaimIdTransmission", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "LU")
                        {
                            // LU writes the auto accident state column. REF02 is stored as sent,
                            // with no check against a list of states.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_AutoAccidentState = @REF02_AutoAccidentState where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_AutoAccidentState", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "EA")
                        {
                            // EA writes the medical record number column.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_MedicalRecordNumber = @REF02_MedicalRecordNumber where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_MedicalRecordNumber", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "P4")
                        {
                            // P4 writes the demonstration project column.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_DemonstrationProjectIDfr = @REF02_DemonstrationProjectIDfr where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_DemonstrationProjectIDfr", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "G4")
                        {
                            // G4 is the last qualifier recognised at claim level; its REF02 goes
                            // to the approval number column. Any qualifier after this point in the
                            // chain writes nothing.
                            sSQL = "UPDATE [In_837X223_Claims] SET REF02_ProApprovalNumber = @REF02_ProApprovalNumber where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_ProApprovalNumber", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "K3")
                    {
                        // Only K301 is stored. If a claim has several K3 segments, each replaces
                        // the previous value instead of being appended to it.
                        sSQL = "UPDATE [In_837X223_Claims] SET K301_FileInformation = @K301_FileInformation where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@K301_FileInformation", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "NTE")
                    {
                        // NTE01 decides between the billing note column and the claim note
                        // columns.
                        sQlfr = oSegment.get_DataElementValue(1);
                        // ADD is matched exactly. Its text goes to the billing note column, and
                        // NTE01 itself is not stored on this path.
                        if (sQlfr == "ADD")
                        {
                            sSQL = @"UPDATE [In_837X223_Claims] SET NTE02_BillingNoteText = @NTE02_BillingNoteText
                        where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@NTE02_BillingNoteText", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            // Every other NTE01, including an empty one, lands here, and both the
                            // code and the text are stored. Two such notes on one claim leave only
                            // the second. An ADD note and one note of another kind can both be
                            // kept, because they use different columns.
                            sSQL = @"UPDATE [In_837X223_Claims] SET NTE01_ClaimNoteRefCode = @NTE01_ClaimNoteRefCode, NTE02_ClaimNoteText = @NTE02_ClaimNoteText
                        where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@NTE01_ClaimNoteRefCode", oSegment.get_DataElementValue(1, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@NTE02_ClaimNoteText", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "CRC")
                    {
                        // Only a CRC whose CRC01 is "ZZ" is handled; its CRC02 to CRC05 go to four
                        // columns. A CRC with any other CRC01 writes nothing.
                        sQlfr = oSegment.get_DataElementValue(1);
                        if (sQlfr == "ZZ")
                        {
                            sSQL = @"UPDATE [In_837X223_Claims] SET CRC02_EPSDT_ConditionCodeAppliesIndicator = @CRC02_EPSDT_ConditionCodeAppliesIndicator, 
                            CRC03_EPSDT_ConditionIndicator = @CRC03_EPSDT_ConditionIndicator, CRC04_EPSDT_ConditionIndicator2 = @CRC04_EPSDT_ConditionIndicator2, 
                            CRC05_EPSDT_ConditionIndicator3 = @CRC05_EPSDT_ConditionIndicator3
                            where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@CRC02_EPSDT_ConditionCodeAppliesIndicator", oSegment.get_DataElementValue(2, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@CRC03_EPSDT_ConditionIndicator", oSegment.get_DataElementValue(3, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@CRC04_EPSDT_ConditionIndicator2", oSegment.get_DataElementValue(4, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@CRC05_EPSDT_ConditionIndicator3", oSegment.get_DataElementValue(5, 0));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "HI")
                    {
                        // Component 1 of HI01, the code-list qualifier, picks the branch. Only
                        // HI01 is inspected, so the whole segment goes one way or the other based
                        // on its first composite.
                        sQlfr = oSegment.get_DataElementValue(1, 1);
                        // ABK and BK both mark a principal diagnosis. Its first composite goes
                        // into the claim row itself.
                        if (sQlfr == "ABK" || sQlfr == "BK")
                        {
                            // Components 1, 2 and 9 of HI01 are written to the claim row. HI02 and
                            // later composites in the same segment are not read by this branch, so
                            // they are not stored in either table.
                            sSQL = @"UPDATE [In_837X223_Claims] SET HI01_01_PrincipalDiagnosisQlfr = @HI01_01_PrincipalDiagnosisQlfr, 
                            HI01_02_PrincipalDiagnosisCode = @HI01_02_PrincipalDiagnosisCode, HI01_09_YesNoResponseCode = @HI01_09_YesNoResponseCode
                            where Claimskey = @Claimskey";
                            oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@HI01_01_PrincipalDiagnosisQlfr", oSegment.get_DataElementValue(1, 1));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@HI01_02_PrincipalDiagnosisCode", oSegment.get_DataElementValue(1, 2));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@HI01_09_YesNoResponseCode", oSegment.get_DataElementValue(1, 9));
                            oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                            oDaClaims.UpdateCommand.ExecuteNonQuery();
                        }
                        else
                        {

                            // Any other qualifier becomes one row per composite in the Claims_HI
                            // table, linked to the claim by nClaimskey.
                            int nCount;

                            // oSegment.Count is used as the highest element position to read in
                            // the loop below.
                            nCount = oSegment.Count;
                            // Positions run from 1 through nCount inclusive, matching EDI element
                            // numbering. Example: an HI with three composites gives nCount = 3 and
                            // three inserts, for x = 1, 2 and 3. Each insert runs as its own
                            // statement. If the second throws, the row from the first stays in the
                            // table and the exception ends the loop.
                            for (Int32 x = 1; x <= nCount; x++)
                            {


                                // Each row links to the claim by ClaimsKey and holds one
                                // composite's qualifier, code, date qualifier, date, amount and
                                // yes/no code. The trailing SELECT returns that row's key.
                                sSQL = @"INSERT INTO [In_837X223_Claims_HI] (ClaimsKey, HI0X_01_CodeListQlfr, HI0X_02_IndustryCode,
                                HI0X_03_DateTimeQlfr, HI0X_04_DateTime, HI0X_05_MonetaryAmount, HI0X_09_YesNoResponseCode)
                                values
                                (@ClaimsKey, @HI0X_01_CodeListQlfr, @HI0X_02_IndustryCode,
                                @HI0X_03_DateTimeQlfr, @HI0X_04_DateTime, @HI0X_05_MonetaryAmount, @HI0X_09_YesNoResponseCode); 
                                SELECT scope_identity()";

                                // A new command is built on every pass, replacing the adapter's
                                // previous InsertCommand. Only the text is the same each time; the
                                // parameter values change with x.
                                oDaClaimsHi.InsertCommand = new SqlCommand(sSQL, oConnection);
                                // nClaimskey is the same on every pass, so all composites of this
                                // segment attach to the claim from the latest CLM.
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@ClaimsKey", nClaimskey);
                                // Components 1 to 5 and 9 of composite x are read, and 6 to 8 are
                                // skipped. For a composite made only of a qualifier and a code,
                                // components 3, 4, 5 and 9 take whatever the segment yields for
                                // absent components.
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_01_CodeListQlfr", oSegment.get_DataElementValue(x, 1));
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_02_IndustryCode", oSegment.get_DataElementValue(x, 2));
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_03_DateTimeQlfr", oSegment.get_DataElementValue(x, 3));
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_04_DateTime", oSegment.get_DataElementValue(x, 4));
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_05_MonetaryAmount", oSegment.get_DataElementValue(x, 5));
                                oDaClaimsHi.InsertCommand.Parameters.AddWithValue("@HI0X_09_YesNoResponseCode", oSegment.get_DataElementValue(x, 9));

                                // nClaimsHikey is overwritten on every pass. After the loop it
                                // holds only the key of the row for the last composite.
                                nClaimsHikey = int.Parse(oDaClaimsHi.InsertCommand.ExecuteScalar().ToString());
                            }

                        }
                    }
                    else if (sSegID == "HCP")
                    {
                        // Claim-level HCP reads positions 1 to 8 and 11 to 15. HCP09 and HCP10 are
                        // not read and have no column in the claim table. The service-line HCP in
                        // loop 2400 stores all fifteen.
                        sSQL = @"UPDATE [In_837X223_Claims] SET HCP01_PricingMethodology = @HCP01_PricingMethodology, HCP02_RepricedAllowedAmount = @HCP02_RepricedAllowedAmount, 
                            HCP03_RepricedSavingAmount = @HCP03_RepricedSavingAmount, HCP04_RepricingOrganizationIDfr = @HCP04_RepricingOrganizationIDfr, 
                            HCP05_RepricingPerDiemFlatRateAmount = @HCP05_RepricingPerDiemFlatRateAmount, HCP06_RepricedApprovAmbPatientGroupCode = @HCP06_RepricedApprovAmbPatientGroupCode, 
                            HCP07_RepricedApprovAmbPatientGroupAmount = @HCP07_RepricedApprovAmbPatientGroupAmount, HCP08_RepricedApprovedRevenueCode = @HCP08_RepricedApprovedRevenueCode,
                            HCP11_UnitMeasureCode = @HCP11_UnitMeasureCode, HCP12_RepricedApprovedServiceUnitCode = @HCP12_RepricedApprovedServiceUnitCode,
                            HCP13_RejectReasonCode = @HCP13_RejectReasonCode, HCP14_PolicyComplianceCode = @HCP14_PolicyComplianceCode, 
                            HCP15_ExceptionCode = @HCP15_ExceptionCode
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        // Each HCP element goes to the column carrying the same number, so when
                        // editing, the element index and the column prefix must stay in step.
                        // Example: index 11 feeds HCP11, not the eleventh column listed.
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP01_PricingMethodology", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP02_RepricedAllowedAmount", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP03_RepricedSavingAmount", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP04_RepricingOrganizationIDfr", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP05_RepricingPerDiemFlatRateAmount", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP06_RepricedApprovAmbPatientGroupCode", oSegment.get_DataElementValue(6, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP07_RepricedApprovAmbPatientGroupAmount", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP08_RepricedApprovedRevenueCode", oSegment.get_DataElementValue(8, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP11_UnitMeasureCode", oSegment.get_DataElementValue(11, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP12_RepricedApprovedServiceUnitCode", oSegment.get_DataElementValue(12, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP13_RejectReasonCode", oSegment.get_DataElementValue(13, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP14_PolicyComplianceCode", oSegment.get_DataElementValue(14, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@HCP15_ExceptionCode", oSegment.get_DataElementValue(15, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    // Provider segments are not handled in this case even though they belong to
                    // the same claim. They carry their own loop IDs, 2310A to 2310F, and are
                    // routed to the cases that follow.
                    break;
                #endregion
                #region AttendingProvider
                // The 2310 loops create no rows. Each provider's name and IDs go into the claim
                // row created by the CLM, so these segments update whichever claim nClaimskey
                // names when they arrive.
                case "2310A":
                    if (sSegID == "NM1")
                    {
                        // NM103, NM104, NM105, NM107 and NM109 are kept. NM101, NM102, NM106 and
                        // NM108 are not read, so neither the entity type nor the ID qualifier of
                        // this provider is stored.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_AttendingProviderLastName = @NM103_AttendingProviderLastName, 
                            NM104_AttendingProviderFirst = @NM104_AttendingProviderFirst, NM105_AttendingProviderMiddle = @NM105_AttendingProviderMiddle, 
                            NM107_AttendingProviderSuffix = @NM107_AttendingProviderSuffix, 
                            NM109_AttendingProviderIDfr = @NM109_AttendingProviderIDfr
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_AttendingProviderLastName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM104_AttendingProviderFirst", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM105_AttendingProviderMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM107_AttendingProviderSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_AttendingProviderIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "PRV")
                    {
                        // Only PRV03 is stored; PRV01 and PRV02 are not read. A second PRV in the
                        // loop replaces the first.
                        sSQL = "UPDATE [In_837X223_Claims] SET PRV03_AttendingProviderTaxonomyCode = @PRV03_AttendingProviderTaxonomyCode where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@PRV03_AttendingProviderTaxonomyCode", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }

                    else if (sSegID == "REF")
                    {
                        // There is no qualifier check here. REF01 is stored next to REF02, so the
                        // qualifier travels with the ID. With several REF segments in this loop,
                        // the last pair replaces the earlier ones.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_AttendingProviderSecondaryIdQlfr = @REF01_AttendingProviderSecondaryIdQlfr,  REF02_AttendingProviderSecondaryId = @REF02_AttendingProviderSecondaryId
                        where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_AttendingProviderSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_AttendingProviderSecondaryId", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OperatingPhysician
                // Operating physician. This case handles NM1 and REF the same way as 2310A but
                // writes the OperatingPhysician columns, and it has no PRV branch, so a PRV here
                // writes nothing.
                case "2310B":
                    if (sSegID == "NM1")
                    {
                        // As in 2310A, NM101, NM102, NM106 and NM108 are not stored; name parts
                        // and NM109 are.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_OperatingPhysicianLastName = @NM103_OperatingPhysicianLastName, 
                                NM104_OperatingPhysicianFirst = @NM104_OperatingPhysicianFirst, NM105_OperatingPhysicianMiddle = @NM105_OperatingPhysicianMiddle, 
                                NM107_OperatingPhysicianSuffix = @NM107_OperatingPhysicianSuffix, NM109_OperatingPhysicianIDfr = @NM109_OperatingPhysicianIDfr
                                where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_OperatingPhysicianLastName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM104_OperatingPhysicianFirst", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM105_OperatingPhysicianMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM107_OperatingPhysicianSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_OperatingPhysicianIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored together, with no qualifier check. A later
                        // REF in this loop overwrites both.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_OperatingPhysicianSecondaryIdQlfr = @REF01_OperatingPhysicianSecondaryIdQlfr, 
                            REF02_OperatingPhysicianSecondaryId = @REF02_OperatingPhysicianSecondaryId
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_OperatingPhysicianSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_OperatingPhysicianSecondaryId", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherOperatingPhysician
                // Other operating physician. Same pattern again, into the OtherOperatingPhysician
                // columns of the claim row.
                case "2310C":
                    if (sSegID == "NM1")
                    {
                        // NM1 fields map by position: 3 is the last name, 4 first, 5 middle, 7
                        // suffix and 9 the ID. Element 6 is skipped without shifting these
                        // indexes.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_OtherOperatingPhysicianLastName = @NM103_OtherOperatingPhysicianLastName, 
                                NM104_OtherOperatingPhysicianFirst = @NM104_OtherOperatingPhysicianFirst, NM105_OtherOperatingPhysicianMiddle = @NM105_OtherOperatingPhysicianMiddle, 
                                NM107_OtherOperatingPhysicianSuffix = @NM107_OtherOperatingPhysicianSuffix, NM109_OtherOperatingPhysicianIDfr = @NM109_OtherOperatingPhysicianIDfr
                                where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_OtherOperatingPhysicianLastName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM104_OtherOperatingPhysicianFirst", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM105_OtherOperatingPhysicianMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM107_OtherOperatingPhysicianSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_OtherOperatingPhysicianIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored as a pair; the last REF in the loop is the
                        // one kept.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_OtherOperatingPhysicianSecondaryIdQlfr = @REF01_OtherOperatingPhysicianSecondaryIdQlfr, 
                            REF02_OtherOperatingPhysicianSecondaryId = @REF02_OtherOperatingPhysicianSecondaryId
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_OtherOperatingPhysicianSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_OtherOperatingPhysicianSecondaryId", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region RenderingProvider
                // Rendering provider. Same NM1 and REF pattern, into the RenderingProvider
                // columns.
                case "2310D":
                    if (sSegID == "NM1")
                    {
                        // NM103 to NM105, NM107 and NM109 are kept, as for the other 2310
                        // providers.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_RenderingProviderLastName = @NM103_RenderingProviderLastName, 
                                NM104_RenderingProviderFirst = @NM104_RenderingProviderFirst, NM105_RenderingProviderMiddle = @NM105_RenderingProviderMiddle, 
                                NM107_RenderingProviderSuffix = @NM107_RenderingProviderSuffix, 
                                NM109_RenderingProviderIDfr = @NM109_RenderingProviderIDfr
                                where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_RenderingProviderLastName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM104_RenderingProviderFirst", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM105_RenderingProviderMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM107_RenderingProviderSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_RenderingProviderIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored together; a later REF in this loop overwrites
                        // both.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_RenderingProviderSecondaryIdQlfr = @REF01_RenderingProviderSecondaryIdQlfr,  REF02_RenderingProviderSecondaryId = @REF02_RenderingProviderSecondaryId
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_RenderingProviderSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_RenderingProviderSecondaryId", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceFacility
                // Service facility. NM1, N3, N4 and REF each fill their own columns of the claim
                // row, so their order inside the loop doesn't matter.
                case "2310E":
                    if (sSegID == "NM1")
                    {
                        // Only NM103, the organization name, and NM109 are read; the person-name
                        // positions 104 to 107 are not used for a facility.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_ServiceFacilityName = @NM103_ServiceFacilityName, NM109_ServiceFacilityIDfr = @NM109_ServiceFacilityIDfr
                                where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_ServiceFacilityName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_ServiceFacilityIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N3")
                    {
                        // N301 and N302 are stored. A second N3 in the loop replaces both address
                        // lines.
                        sSQL = @"UPDATE [In_837X223_Claims] SET N301_ServiceFacilityAddress1 = @N301_ServiceFacilityAddress1, N302_ServiceFacilityAddress2 = @N302_ServiceFacilityAddress2
                                where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N301_ServiceFacilityAddress1", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N302_ServiceFacilityAddress2", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N4")
                    {
                        // N401 to N404 and N407 are stored. N405 and N406 are skipped, and N407 is
                        // still read by its own position, 7.
                        sSQL = @"UPDATE [In_837X223_Claims] SET N401_ServiceFacilityCity = @N401_ServiceFacilityCity, N402_ServiceFacilityState = @N402_ServiceFacilityState, N403_ServiceFacilityZip = @N403_ServiceFacilityZip,
                            N404_ServiceFacilityCountryCode = @N404_ServiceFacilityCountryCode, N407_ServiceFacilityCountrySub = @N407_ServiceFacilityCountrySub
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N401_ServiceFacilityCity", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N402_ServiceFacilityState", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N403_ServiceFacilityZip", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N404_ServiceFacilityCountryCode", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@N407_ServiceFacilityCountrySub", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored together, with no qualifier check, so any REF
                        // in this loop overwrites the pair.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_ServiceFacilityyIdQlfr = @REF01_ServiceFacilityyIdQlfr, REF02_ServiceFacilityIdentification = @REF02_ServiceFacilityIdentification
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_ServiceFacilityyIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_ServiceFacilityIdentification", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ReferringProvider
                // Referring provider. Same NM1 and REF handling, into the ReferringProvider
                // columns of the claim row.
                case "2310F":
                    if (sSegID == "NM1")
                    {
                        // Positions 3, 4, 5, 7 and 9 are read, matching the other 2310 providers.
                        sSQL = @"UPDATE [In_837X223_Claims] SET NM103_ReferringProviderLastName = @NM103_ReferringProviderLastName, 
                            NM104_ReferringProviderFirst = @NM104_ReferringProviderFirst, NM105_ReferringProviderMiddle = @NM105_ReferringProviderMiddle, 
                            NM107_ReferringProviderSuffix = @NM107_ReferringProviderSuffix, NM109_ReferringProviderIDfr = @NM109_ReferringProviderIDfr
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM103_ReferringProviderLastName", oSegment.get_DataElementValue(3, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM104_ReferringProviderFirst", oSegment.get_DataElementValue(4, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM105_ReferringProviderMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM107_ReferringProviderSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@NM109_ReferringProviderIDfr", oSegment.get_DataElementValue(9, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored as a pair; the last REF in the loop is the
                        // one kept.
                        sSQL = @"UPDATE [In_837X223_Claims] SET REF01_ReferringProviderSecondaryIdQlfr = @REF01_ReferringProviderSecondaryIdQlfr, 
                            REF02_ReferringProviderSecondaryId = @REF02_ReferringProviderSecondaryId
                            where Claimskey = @Claimskey";
                        oDaClaims.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF01_ReferringProviderSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@REF02_ReferringProviderSecondaryId", oSegment.get_DataElementValue(2, 0));
                        oDaClaims.UpdateCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        oDaClaims.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberInfo
                // Other subscriber information. Each SBR in this loop starts a new row tied to the
                // current claim. A claim with two other payers gets two rows, and
                // nOtherSubscriberInfokey moves to the newer one. Every later segment up to the
                // next SBR, in 2320 and in 2330A to 2330I, lands on that newer row.
                case "2320":
                    if (sSegID == "SBR")
                    {
                        // The insert covers the 2320 segments and all of the 2330 sub-loops. Only
                        // the SBR values come from this segment. The rest start empty and are set
                        // by later UPDATEs keyed by OtherSubscriberInfokey. The column list, the
                        // VALUES list and the parameters have to stay aligned, as for the claim
                        // insert.
                        sSQL = @"INSERT INTO [In_837X223_OtherSubscriberInfo] (Claimskey, SBR01_PayerResponsibSeqNoCode, SBR02_IndividualRelationshipCode, 
                        SBR03_ReferenceIdentification, SBR04_OtherInsuredGroupName, SBR09_ClaimFilingIndicatorCode, 
                        CAS01_ClaimAdjustmentGroupCode, CAS02_AdjustmentReasonCode, CAS03_AdjustmentAmount, CAS04_AdjustmentQuantity, 
                        CAS05_AdjustmentReasonCode2, CAS06_AdjustmentAmount2, CAS07_AdjustmentQuantity2, CAS08_AdjustmentReasonCode3, 
                        CAS09_AdjustmentAmount3, CAS10_AdjustmentQuantity3, CAS11_AdjustmentReasonCode4, CAS12_AdjustmentAmount4, 
                        CAS13_AdjustmentQuantity4, CAS14_AdjustmentReasonCode5, CAS15_AdjustmentAmount5, CAS16_AdjustmentQuantity5, 
                        CAS17_AdjustmentReasonCode6, CAS18_AdjustmentAmount6, CAS19_AdjustmentQuantity6, AMT02_PayorAmountPaid, 
                        AMT02_RemainingPatientLiability, AMT02_NonCoveredChargedAmount,  OI03_BenefitsAssignmentCertIndicator, 
                        OI06_ReleaseOfInformationCode, 
                        MIA01_CoveredDays, MIA03_LifetimePsychiatricDaysCount, MIA04_ClaimDrgAmount, MIA05_ClaimPaymentRemarkCode, 
                        MIA06_ClaimDispropShareAmount, MIA07_ClaimMspPassThruAmount, MIA08_ClaimPpsCapitalAmount, MIA09_PpsCapitalFspDrgAmount,
                        MIA10_PpsCapitalHspDrgAmount, MIA11_PpsCapitalDshDrgAmount, MIA12_OldCapital, MIA13_PpsCapitalImeAmount,
                        MIA14_PpsOperatingHospSpecDrgAmnt, MIA15_CostReportDayCount, MIA16_PpsOperatingFedSpecDrgAmnt, MIA17_ClaimPpsCapitaloutlierAmnt,
                        MIA18_ClaimIndirectTeachingAmnt, MIA19_NonPayProfessCompBillAmnt, MIA20_ClaimPaymentRemarkCode, MIA21_ClaimPaymentRemarkCode2,
                        MIA22_ClaimPaymentRemarkCode3, MIA23_ClaimPaymentRemarkCode4, MIA24_PpsCapitalExceptionAmnt,
                        MOA01_ReimbursementRate, MOA02_HCPCS_PayableAmount, 
                        MOA03_ClaimPaymentRemarkCode, MOA04_ClaimPaymentRemarkCode2, MOA05_ClaimPaymentRemarkCode3, MOA06_ClaimPaymentRemarkCode4, 
                        MOA07_ClaimPaymentRemarkCode5, MOA08_EndStageRenalDiseasePaymntAmnt, MOA09_NonPayableProfessionComponentBill, 
                        NM102_OtherSubscriberEntityTypeQlfr, NM103_OtherSubscriberLastName, NM104_OtherSubscriberFirst, NM105_OtherSubscriberMiddle, 
                        NM107_OtherSubscriberSuffix, NM108_OtherSubscriberIdQlfr, NM109_OtherSubscriberID, N301_OtherSubscriberAddress, 
                        N302_OtherSubscriberAddress2, N401_OtherSubscriberCity, N402_OtherSubscriberState, N403_OtherSubscriberZip, 
                        N404_OtherSubscriberCountryCode, N407_OtherSubscriberCountrySub,
                        REF02_OtherSubscriberSSN, 
                        NM103_OtherPayerOrganizationName, NM108_OtherPayerCodeQlfr, NM109_OtherPayerPrimaryID, 
                        N301_OtherPayerAddress1, N302_OtherPayerAddress2, N401_OtherPayerCity, N402_OtherPayerState, N403_OtherPayerZip, 
                        N404_OtherPayerCountryCode, N407_OtherPayerCountrySub, DTP03_OtherPayerPaymentDate, REF01_OtherPayerSecondaryIdQlfr, 
                        REF02_OtherPayerSecondaryID, 
                        REF02_OtherPayerPriorAuthorizationNo, REF02_OtherPayerReferralNo, 
                        REF02_OtherPayerClaimAdjustmentIndicator, REF02_OtherPayerClaimControlNo, 
                        REF01_OtherPayerAttendingSecondIdQlfr, REF02_OtherPayerAttendingSecondId,
                        REF01_OtherPayerOperatingSecondIdQlfr, REF02_OtherPayerOperatingSecondId,
                        REF01_OtherPayerOtherOperatingSecondIdQlfr, REF02_OtherPayerOtherOperatingSecondId,
                        REF01_OtherPayerServiceFacilitySecondIdQlfr, REF02_OtherPayerServiceFacilitySecondId,
                        REF01_OtherPayerRenderingSecondIdQlfr, REF02_OtherPayerRenderingSecondId,
                        REF01_OtherPayerReferringSecondIdQlfr, REF02_OtherPayerReferringSecondId,
                        REF01_OtherPayerBillingSecondIdQlfr, REF02_OtherPayerBillingSecondId) 
                        values 
                        (@Claimskey, @SBR01_PayerResponsibSeqNoCode, @SBR02_IndividualRelationshipCode, 
                        @SBR03_ReferenceIdentification, @SBR04_OtherInsuredGroupName, @SBR09_ClaimFilingIndicatorCode, 
                        @CAS01_ClaimAdjustmentGroupCode, @CAS02_AdjustmentReasonCode, @CAS03_AdjustmentAmount, @CAS04_AdjustmentQuantity, 
                        @CAS05_AdjustmentReasonCode2, @CAS06_AdjustmentAmount2, @CAS07_AdjustmentQuantity2, @CAS08_AdjustmentReasonCode3, 
                        @CAS09_AdjustmentAmount3, @CAS10_AdjustmentQuantity3, @CAS11_AdjustmentReasonCode4, @CAS12_AdjustmentAmount4, 
                        @CAS13_AdjustmentQuantity4, @CAS14_AdjustmentReasonCode5, @CAS15_AdjustmentAmount5, @CAS16_AdjustmentQuantity5, 
                        @CAS17_AdjustmentReasonCode6, @CAS18_AdjustmentAmount6, @CAS19_AdjustmentQuantity6, @AMT02_PayorAmountPaid, 
                        @AMT02_RemainingPatientLiability, @AMT02_NonCoveredChargedAmount, @OI03_BenefitsAssignmentCertIndicator, 
                        @OI06_ReleaseOfInformationCode, 
                        @MIA01_CoveredDays, @MIA03_LifetimePsychiatricDaysCount, @MIA04_ClaimDrgAmount, @MIA05_ClaimPaymentRemarkCode, 
                        @MIA06_ClaimDispropShareAmount, @MIA07_ClaimMspPassThruAmount, @MIA08_ClaimPpsCapitalAmount, @MIA09_PpsCapitalFspDrgAmount,
                        @MIA10_PpsCapitalHspDrgAmount, @MIA11_PpsCapitalDshDrgAmount, @MIA12_OldCapital, @MIA13_PpsCapitalImeAmount,
                        @MIA14_PpsOperatingHospSpecDrgAmnt, @MIA15_CostReportDayCount, @MIA16_PpsOperatingFedSpecDrgAmnt, @MIA17_ClaimPpsCapitaloutlierAmnt,
                        @MIA18_ClaimIndirectTeachingAmnt, @MIA19_NonPayProfessCompBillAmnt, @MIA20_ClaimPaymentRemarkCode, @MIA21_ClaimPaymentRemarkCode2,
                        @MIA22_ClaimPaymentRemarkCode3, @MIA23_ClaimPaymentRemarkCode4, @MIA24_PpsCapitalExceptionAmnt,
                        @MOA01_ReimbursementRate, @MOA02_HCPCS_PayableAmount, 
                        @MOA03_ClaimPaymentRemarkCode, @MOA04_ClaimPaymentRemarkCode2, @MOA05_ClaimPaymentRemarkCode3, @MOA06_ClaimPaymentRemarkCode4, 
                        @MOA07_ClaimPaymentRemarkCode5, @MOA08_EndStageRenalDiseasePaymntAmnt, @MOA09_NonPayableProfessionComponentBill, 
                        @NM102_OtherSubscriberEntityTypeQlfr, @NM103_OtherSubscriberLastName, @NM104_OtherSubscriberFirst, @NM105_OtherSubscriberMiddle, 
                        @NM107_OtherSubscriberSuffix, @NM108_OtherSubscriberIdQlfr, @NM109_OtherSubscriberID, @N301_OtherSubscriberAddress, 
                        @N302_OtherSubscriberAddress2, @N401_OtherSubscriberCity, @N402_OtherSubscriberState, @N403_OtherSubscriberZip, 
                        @N404_OtherSubscriberCountryCode, @N407_OtherSubscriberCountrySub,  
                        @REF02_OtherSubscriberSSN, 
                        @NM103_OtherPayerOrganizationName, @NM108_OtherPayerCodeQlfr, @NM109_OtherPayerPrimaryID, 
                        @N301_OtherPayerAddress1, @N302_OtherPayerAddress2, @N401_OtherPayerCity, @N402_OtherPayerState, @N403_OtherPayerZip, 
                        @N404_OtherPayerCountryCode, @N407_OtherPayerCountrySub, @DTP03_OtherPayerPaymentDate, @REF01_OtherPayerSecondaryIdQlfr, 
                        @REF02_OtherPayerSecondaryID, @REF02_OtherPayerPriorAuthorizationNo, @REF02_OtherPayerReferralNo,
                        @REF02_OtherPayerClaimAdjustmentIndicator, @REF02_OtherPayerClaimControlNo, 
                        @REF01_OtherPayerAttendingSecondIdQlfr, @REF02_OtherPayerAttendingSecondId,
                        @REF01_OtherPayerOperatingSecondIdQlfr, @REF02_OtherPayerOperatingSecondId,
                        @REF01_OtherPayerOtherOperatingSecondIdQlfr, @REF02_OtherPayerOtherOperatingSecondId,
                        @REF01_OtherPayerServiceFacilitySecondIdQlfr, @REF02_OtherPayerServiceFacilitySecondId,
                        @REF01_OtherPayerRenderingSecondIdQlfr, @REF02_OtherPayerRenderingSecondId,
                        @REF01_OtherPayerReferringSecondIdQlfr, @REF02_OtherPayerReferringSecondId,
                        @REF01_OtherPayerBillingSecondIdQlfr, @REF02_OtherPayerBillingSecondId);
                        SELECT scope_identity()";

                        oDaOtherSubscriberInfo.InsertCommand = new SqlCommand(sSQL, oConnection);
                        // Claimskey comes from the last CLM, so this row belongs to that claim. An
                        // SBR arriving before any CLM would attach to the previous claim's key.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);
                        // SBR01 to SBR04 and SBR09 are read; SBR05 to SBR08 are not.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@SBR01_PayerResponsibSeqNoCode", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@SBR02_IndividualRelationshipCode", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@SBR03_ReferenceIdentification", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@SBR04_OtherInsuredGroupName", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@SBR09_ClaimFilingIndicatorCode", oSegment.get_DataElementValue(9, 0));
                        // The CAS columns start empty and are filled later by the CAS branch, one
                        // CAS per row.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS01_ClaimAdjustmentGroupCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS02_AdjustmentReasonCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS03_AdjustmentAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS04_AdjustmentQuantity", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS05_AdjustmentReasonCode2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS06_AdjustmentAmount2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS07_AdjustmentQuantity2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS08_AdjustmentReasonCode3", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS09_AdjustmentAmount3", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS10_AdjustmentQuantity3", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS11_AdjustmentReasonCode4", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS12_AdjustmentAmount4", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS13_AdjustmentQuantity4", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS14_AdjustmentReasonCode5", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS15_AdjustmentAmount5", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS16_AdjustmentQuantity5", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS17_AdjustmentReasonCode6", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS18_AdjustmentAmount6", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@CAS19_AdjustmentQuantity6", "");
                        // The AMT, OI, MIA, MOA, NM1, N3, N4, REF and DTP columns follow. Each is
                        // set later by its own branch in 2320 or in a 2330 sub-loop.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@AMT02_PayorAmountPaid", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@AMT02_RemainingPatientLiability", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@AMT02_NonCoveredChargedAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@OI03_BenefitsAssignmentCertIndicator", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@OI06_ReleaseOfInformationCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA01_CoveredDays", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA03_LifetimePsychiatricDaysCount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA04_ClaimDrgAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA05_ClaimPaymentRemarkCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA06_ClaimDispropShareAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA07_ClaimMspPassThruAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA08_ClaimPpsCapitalAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA09_PpsCapitalFspDrgAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA10_PpsCapitalHspDrgAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA11_PpsCapitalDshDrgAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA12_OldCapital", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA13_PpsCapitalImeAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA14_PpsOperatingHospSpecDrgAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA15_CostReportDayCount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA16_PpsOperatingFedSpecDrgAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA17_ClaimPpsCapitaloutlierAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA18_ClaimIndirectTeachingAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA19_NonPayProfessCompBillAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA20_ClaimPaymentRemarkCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA21_ClaimPaymentRemarkCode2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA22_ClaimPaymentRemarkCode3", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA23_ClaimPaymentRemarkCode4", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MIA24_PpsCapitalExceptionAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA01_ReimbursementRate", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA02_HCPCS_PayableAmount", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA03_ClaimPaymentRemarkCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA04_ClaimPaymentRemarkCode2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA05_ClaimPaymentRemarkCode3", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA06_ClaimPaymentRemarkCode4", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA07_ClaimPaymentRemarkCode5", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA08_EndStageRenalDiseasePaymntAmnt", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@MOA09_NonPayableProfessionComponentBill", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM102_OtherSubscriberEntityTypeQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM103_OtherSubscriberLastName", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM104_OtherSubscriberFirst", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM105_OtherSubscriberMiddle", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM107_OtherSubscriberSuffix", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM108_OtherSubscriberIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM109_OtherSubscriberID", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N301_OtherSubscriberAddress", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N302_OtherSubscriberAddress2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N401_OtherSubscriberCity", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N402_OtherSubscriberState", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N403_OtherSubscriberZip", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N404_OtherSubscriberCountryCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N407_OtherSubscriberCountrySub", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherSubscriberSSN", "");
                        // The other payer columns are filled by loop 2330B. Its REF qualifiers
                        // choose among the secondary ID, prior authorization, referral, adjustment
                        // indicator and claim control columns.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM103_OtherPayerOrganizationName", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM108_OtherPayerCodeQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@NM109_OtherPayerPrimaryID", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N301_OtherPayerAddress1", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N302_OtherPayerAddress2", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N401_OtherPayerCity", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N402_OtherPayerState", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N403_OtherPayerZip", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N404_OtherPayerCountryCode", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@N407_OtherPayerCountrySub", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@DTP03_OtherPayerPaymentDate", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerSecondaryIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerSecondaryID", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerPriorAuthorizationNo", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerReferralNo", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerClaimAdjustmentIndicator", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerClaimControlNo", "");
                        // These seven pairs are filled by the REF branches of 2330C to 2330I, one
                        // pair per loop.
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerAttendingSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerAttendingSecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerOperatingSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerOperatingSecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerOtherOperatingSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerOtherOperatingSecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerServiceFacilitySecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerServiceFacilitySecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerRenderingSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerRenderingSecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerReferringSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerReferringSecondId", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF01_OtherPayerBillingSecondIdQlfr", "");
                        oDaOtherSubscriberInfo.InsertCommand.Parameters.AddWithValue("@REF02_OtherPayerBillingSecondId", "");

                        // The key is fetched the same way as the claim's: scope_identity()
                        // returned through ExecuteScalar, rendered as text and parsed to int. This
                        // row's key, not the claim's, is what every 2320 and 2330 update below
                        // filters on.
                        nOtherSubscriberInfokey = int.Parse(oDaOtherSubscriberInfo.InsertCommand.ExecuteScalar().ToString());
                    }
                    else if (sSegID == "CAS")
                    {
                        // The whole CAS segment is spread over 19 columns by position: element 1
                        // is the group code, then six triples of reason, amount and quantity.
                        // Example: a CAS with elements CO, 45 and 100.00 fills columns 1 to 3, and
                        // columns 4 to 19 take whatever the segment yields for absent positions. A
                        // second CAS for the same payer replaces the first rather than adding to
                        // it.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET CAS01_ClaimAdjustmentGroupCode = @CAS01_ClaimAdjustmentGroupCode, CAS02_AdjustmentReasonCode = @CAS02_AdjustmentReasonCode,
                            CAS03_AdjustmentAmount = @CAS03_AdjustmentAmount, CAS04_AdjustmentQuantity = @CAS04_AdjustmentQuantity, CAS05_AdjustmentReasonCode2 = @CAS05_AdjustmentReasonCode2,
                            CAS06_AdjustmentAmount2 = @CAS06_AdjustmentAmount2, CAS07_AdjustmentQuantity2 = @CAS07_AdjustmentQuantity2, CAS08_AdjustmentReasonCode3 = @CAS08_AdjustmentReasonCode3,
                            CAS09_AdjustmentAmount3 = @CAS09_AdjustmentAmount3, CAS10_AdjustmentQuantity3 = @CAS10_AdjustmentQuantity3, CAS11_AdjustmentReasonCode4 = @CAS11_AdjustmentReasonCode4,
                            CAS12_AdjustmentAmount4 = @CAS12_AdjustmentAmount4, CAS13_AdjustmentQuantity4 = @CAS13_AdjustmentQuantity4, CAS14_AdjustmentReasonCode5 = @CAS14_AdjustmentReasonCode5,
                            CAS15_AdjustmentAmount5 = @CAS15_AdjustmentAmount5, CAS16_AdjustmentQuantity5 = @CAS16_AdjustmentQuantity5, CAS17_AdjustmentReasonCode6 = @CAS17_AdjustmentReasonCode6,
                            CAS18_AdjustmentAmount6 = @CAS18_AdjustmentAmount6, CAS19_AdjustmentQuantity6 = @CAS19_AdjustmentQuantity6
                            where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS01_ClaimAdjustmentGroupCode", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS02_AdjustmentReasonCode", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS03_AdjustmentAmount", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS04_AdjustmentQuantity", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS05_AdjustmentReasonCode2", oSegment.get_DataElementValue(5, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS06_AdjustmentAmount2", oSegment.get_DataElementValue(6, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS07_AdjustmentQuantity2", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS08_AdjustmentReasonCode3", oSegment.get_DataElementValue(8, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS09_AdjustmentAmount3", oSegment.get_DataElementValue(9, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS10_AdjustmentQuantity3", oSegment.get_DataElementValue(10, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS11_AdjustmentReasonCode4", oSegment.get_DataElementValue(11, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS12_AdjustmentAmount4", oSegment.get_DataElementValue(12, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS13_AdjustmentQuantity4", oSegment.get_DataElementValue(13, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS14_AdjustmentReasonCode5", oSegment.get_DataElementValue(14, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS15_AdjustmentAmount5", oSegment.get_DataElementValue(15, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS16_AdjustmentQuantity5", oSegment.get_DataElementValue(16, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS17_AdjustmentReasonCode6", oSegment.get_DataElementValue(17, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS18_AdjustmentAmount6", oSegment.get_DataElementValue(18, 0));
                        // Element 19 is the last position read, and the row has no columns beyond
                        // CAS19.
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@CAS19_AdjustmentQuantity6", oSegment.get_DataElementValue(19, 0));
                        // The filter is the other-subscriber key from the latest SBR, so a CAS
                        // before any SBR updates the previous SBR's row.
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "AMT")
                    {
                        // AMT01 picks one of three columns. Any other qualifier writes nothing,
                        // and the amount columns keep their current values.
                        sQlfr = oSegment.get_DataElementValue(1);
                        // D sends AMT02 to the payer-amount-paid column. The amount is stored as
                        // text, exactly as sent.
                        if (sQlfr == "D")
                        {
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET AMT02_PayorAmountPaid = @AMT02_PayorAmountPaid where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@AMT02_PayorAmountPaid", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "A8")
                        {
                            // A8 writes the non-covered charged amount column.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET AMT02_NonCoveredChargedAmount = @AMT02_NonCoveredChargedAmount where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@AMT02_NonCoveredChargedAmount", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "EAF")
                        {
                            // EAF writes the remaining patient liability column. A second EAF for
                            // the same payer replaces it.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET AMT02_RemainingPatientLiability = @AMT02_RemainingPatientLiability where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@AMT02_RemainingPatientLiability", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "OI")
                    {
                        // Only OI03 and OI06 are stored. OI01, OI02, OI04 and OI05 are not read.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET OI03_BenefitsAssignmentCertIndicator = @OI03_BenefitsAssignmentCertIndicator,
                        OI06_ReleaseOfInformationCode = @OI06_ReleaseOfInformationCode
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OI03_BenefitsAssignmentCertIndicator", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OI06_ReleaseOfInformationCode", oSegment.get_DataElementValue(6, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "MIA")
                    {
                        // MIA02 is skipped. Elements 1 and 3 to 24 map by position to columns
                        // carrying the same number. All of them are written in one statement, so
                        // absent trailing elements overwrite their columns with whatever the
                        // segment yields.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET MIA01_CoveredDays = @MIA01_CoveredDays, MIA03_LifetimePsychiatricDaysCount = @MIA03_LifetimePsychiatricDaysCount,
                            MIA04_ClaimDrgAmount = @MIA04_ClaimDrgAmount, MIA05_ClaimPaymentRemarkCode = @MIA05_ClaimPaymentRemarkCode, 
                            MIA06_ClaimDispropShareAmount = @MIA06_ClaimDispropShareAmount, MIA07_ClaimMspPassThruAmount = @MIA07_ClaimMspPassThruAmount, 
                            MIA08_ClaimPpsCapitalAmount = @MIA08_ClaimPpsCapitalAmount, MIA09_PpsCapitalFspDrgAmount = @MIA09_PpsCapitalFspDrgAmount,
                            MIA10_PpsCapitalHspDrgAmount = @MIA10_PpsCapitalHspDrgAmount, MIA11_PpsCapitalDshDrgAmount = @MIA11_PpsCapitalDshDrgAmount, 
                            MIA12_OldCapital = @MIA12_OldCapital, MIA13_PpsCapitalImeAmount = @MIA13_PpsCapitalImeAmount, 
                            MIA14_PpsOperatingHospSpecDrgAmnt = @MIA14_PpsOperatingHospSpecDrgAmnt, MIA15_CostReportDayCount = @MIA15_CostReportDayCount,
                            MIA16_PpsOperatingFedSpecDrgAmnt = @MIA16_PpsOperatingFedSpecDrgAmnt, MIA17_ClaimPpsCapitaloutlierAmnt = @MIA17_ClaimPpsCapitaloutlierAmnt, 
                            MIA18_ClaimIndirectTeachingAmnt = @MIA18_ClaimIndirectTeachingAmnt, MIA19_NonPayProfessCompBillAmnt = @MIA19_NonPayProfessCompBillAmnt,
                            MIA20_ClaimPaymentRemarkCode = @MIA20_ClaimPaymentRemarkCode, MIA21_ClaimPaymentRemarkCode2 = @MIA21_ClaimPaymentRemarkCode2, 
                            MIA22_ClaimPaymentRemarkCode3 = @MIA22_ClaimPaymentRemarkCode3, MIA23_ClaimPaymentRemarkCode4 = @MIA23_ClaimPaymentRemarkCode4, 
                            MIA24_PpsCapitalExceptionAmnt = @MIA24_PpsCapitalExceptionAmnt 
                            where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA01_CoveredDays", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA03_LifetimePsychiatricDaysCount", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA04_ClaimDrgAmount", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA05_ClaimPaymentRemarkCode", oSegment.get_DataElementValue(5, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA06_ClaimDispropShareAmount", oSegment.get_DataElementValue(6, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA07_ClaimMspPassThruAmount", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA08_ClaimPpsCapitalAmount", oSegment.get_DataElementValue(8, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA09_PpsCapitalFspDrgAmount", oSegment.get_DataElementValue(9, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA10_PpsCapitalHspDrgAmount", oSegment.get_DataElementValue(10, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA11_PpsCapitalDshDrgAmount", oSegment.get_DataElementValue(11, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA12_OldCapital", oSegment.get_DataElementValue(12, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA13_PpsCapitalImeAmount", oSegment.get_DataElementValue(13, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA14_PpsOperatingHospSpecDrgAmnt", oSegment.get_DataElementValue(14, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA15_CostReportDayCount", oSegment.get_DataElementValue(15, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA16_PpsOperatingFedSpecDrgAmnt", oSegment.get_DataElementValue(16, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA17_ClaimPpsCapitaloutlierAmnt", oSegment.get_DataElementValue(17, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA18_ClaimIndirectTeachingAmnt", oSegment.get_DataElementValue(18, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA19_NonPayProfessCompBillAmnt", oSegment.get_DataElementValue(19, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA20_ClaimPaymentRemarkCode", oSegment.get_DataElementValue(20, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA21_ClaimPaymentRemarkCode2", oSegment.get_DataElementValue(21, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA22_ClaimPaymentRemarkCode3", oSegment.get_DataElementValue(22, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA23_ClaimPaymentRemarkCode4", oSegment.get_DataElementValue(23, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MIA24_PpsCapitalExceptionAmnt", oSegment.get_DataElementValue(24, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "MOA")
                    {
                        // All nine MOA elements map by position to MOA01 through MOA09 in one
                        // statement.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET MOA01_ReimbursementRate = @MOA01_ReimbursementRate, MOA02_HCPCS_PayableAmount = @MOA02_HCPCS_PayableAmount,
                            MOA03_ClaimPaymentRemarkCode = @MOA03_ClaimPaymentRemarkCode, MOA04_ClaimPaymentRemarkCode2 = @MOA04_ClaimPaymentRemarkCode2, MOA05_ClaimPaymentRemarkCode3 = @MOA05_ClaimPaymentRemarkCode3,
                            MOA06_ClaimPaymentRemarkCode4 = @MOA06_ClaimPaymentRemarkCode4, MOA07_ClaimPaymentRemarkCode5 = @MOA07_ClaimPaymentRemarkCode5, MOA08_EndStageRenalDiseasePaymntAmnt = @MOA08_EndStageRenalDiseasePaymntAmnt,
                            MOA09_NonPayableProfessionComponentBill = @MOA09_NonPayableProfessionComponentBill
                            where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA01_ReimbursementRate", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA02_HCPCS_PayableAmount", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA03_ClaimPaymentRemarkCode", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA04_ClaimPaymentRemarkCode2", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA05_ClaimPaymentRemarkCode3", oSegment.get_DataElementValue(5, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA06_ClaimPaymentRemarkCode4", oSegment.get_DataElementValue(6, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA07_ClaimPaymentRemarkCode5", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA08_EndStageRenalDiseasePaymntAmnt", oSegment.get_DataElementValue(8, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@MOA09_NonPayableProfessionComponentBill", oSegment.get_DataElementValue(9, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriber
                // Other subscriber name and address, stored on the row created by the latest SBR
                // rather than on a row of their own.
                case "2330A":
                    if (sSegID == "NM1")
                    {
                        // Unlike the 2310 providers, NM102 and NM108 are stored here, so the
                        // entity type and the ID qualifier are kept; NM101 and NM106 are not.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET NM102_OtherSubscriberEntityTypeQlfr = @NM102_OtherSubscriberEntityTypeQlfr, NM103_OtherSubscriberLastName = @NM103_OtherSubscriberLastName,
                        NM104_OtherSubscriberFirst = @NM104_OtherSubscriberFirst, NM105_OtherSubscriberMiddle = @NM105_OtherSubscriberMiddle, NM107_OtherSubscriberSuffix = @NM107_OtherSubscriberSuffix,
                        NM108_OtherSubscriberIdQlfr = @NM108_OtherSubscriberIdQlfr, NM109_OtherSubscriberID = @NM109_OtherSubscriberID
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM102_OtherSubscriberEntityTypeQlfr", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM103_OtherSubscriberLastName", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM104_OtherSubscriberFirst", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM105_OtherSubscriberMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM107_OtherSubscriberSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM108_OtherSubscriberIdQlfr", oSegment.get_DataElementValue(8, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM109_OtherSubscriberID", oSegment.get_DataElementValue(9, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N3")
                    {
                        // N301 and N302 are stored; a second N3 in the loop replaces both.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET N301_OtherSubscriberAddress = @N301_OtherSubscriberAddress, N302_OtherSubscriberAddress2 = @N302_OtherSubscriberAddress2
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N301_OtherSubscriberAddress", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N302_OtherSubscriberAddress2", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N4")
                    {
                        // N401 to N404 and N407 are stored, and N405 and N406 are skipped,
                        // matching the facility address handling.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET N401_OtherSubscriberCity = @N401_OtherSubscriberCity, N402_OtherSubscriberState = @N402_OtherSubscriberState,
                        N403_OtherSubscriberZip = @N403_OtherSubscriberZip, N404_OtherSubscriberCountryCode = @N404_OtherSubscriberCountryCode, N407_OtherSubscriberCountrySub = @N407_OtherSubscriberCountrySub 
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N401_OtherSubscriberCity", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N402_OtherSubscriberState", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N403_OtherSubscriberZip", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N404_OtherSubscriberCountryCode", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N407_OtherSubscriberCountrySub", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // There is no qualifier check. Whatever REF arrives in this loop, its
                        // REF02 goes to the SSN column and REF01 is not stored. A later REF
                        // replaces the earlier value.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF02_OtherSubscriberSSN = @REF02_OtherSubscriberSSN
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherSubscriberSSN", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherPayer
                // Other payer details, also stored on the row from the latest SBR.
                case "2330B":
                    if (sSegID == "NM1")
                    {
                        // Organization name NM103 plus NM108 and NM109 are stored; NM101, NM102
                        // and the person-name positions are not read.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET NM103_OtherPayerOrganizationName = @NM103_OtherPayerOrganizationName, 
                        NM108_OtherPayerCodeQlfr = @NM108_OtherPayerCodeQlfr, NM109_OtherPayerPrimaryID = @NM109_OtherPayerPrimaryID
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM103_OtherPayerOrganizationName", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM108_OtherPayerCodeQlfr", oSegment.get_DataElementValue(8, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@NM109_OtherPayerPrimaryID", oSegment.get_DataElementValue(9, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N3")
                    {
                        // N301 and N302 go to the other payer's address columns.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET N301_OtherPayerAddress1 = @N301_OtherPayerAddress1, N302_OtherPayerAddress2 = @N302_OtherPayerAddress2
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N301_OtherPayerAddress1", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N302_OtherPayerAddress2", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "N4")
                    {
                        // N401 to N404 and N407; N405 and N406 are skipped.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET N401_OtherPayerCity = @N401_OtherPayerCity, N402_OtherPayerState = @N402_OtherPayerState,
                        N403_OtherPayerZip = @N403_OtherPayerZip, N404_OtherPayerCountryCode = @N404_OtherPayerCountryCode, N407_OtherPayerCountrySub = @N407_OtherPayerCountrySub 
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N401_OtherPayerCity", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N402_OtherPayerState", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N403_OtherPayerZip", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N404_OtherPayerCountryCode", oSegment.get_DataElementValue(4, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@N407_OtherPayerCountrySub", oSegment.get_DataElementValue(7, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "DTP")
                    {
                        // There is no DTP01 check. Any DTP in this loop writes DTP03, as sent, to
                        // the payment date column, and a later DTP replaces it.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET DTP03_OtherPayerPaymentDate = @DTP03_OtherPayerPaymentDate where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@DTP03_OtherPayerPaymentDate", oSegment.get_DataElementValue(3, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 chooses among five qualifiers; an unlisted one writes nothing.
                        sQlfr = oSegment.get_DataElementValue(1);
                        // 2U is the only qualifier here whose REF01 is stored too, in its own
                        // column. The others store REF02 alone, in a column named for the
                        // qualifier.
                        if (sQlfr == "2U")
                        {
                            sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerSecondaryIdQlfr = @REF01_OtherPayerSecondaryIdQlfr, REF02_OtherPayerSecondaryID = @REF02_OtherPayerSecondaryID
                            where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerSecondaryID", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "G1")
                        {
                            // G1 here writes the other payer's prior authorization column, not the
                            // claim's, because this case is reached through loop 2330B.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET REF02_OtherPayerPriorAuthorizationNo = @REF02_OtherPayerPriorAuthorizationNo where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerPriorAuthorizationNo", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "9F")
                        {
                            // 9F writes the other payer's referral number column.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET REF02_OtherPayerReferralNo = @REF02_OtherPayerReferralNo where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerReferralNo", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "T4")
                        {
                            // T4 writes the claim adjustment indicator column.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET REF02_OtherPayerClaimAdjustmentIndicator = @REF02_OtherPayerClaimAdjustmentIndicator where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerClaimAdjustmentIndicator", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "F8")
                        {
                            // F8 writes the other payer's claim control number column, separate
                            // from the claim-level F8 column.
                            sSQL = "UPDATE [In_837X223_OtherSubscriberInfo] SET REF02_OtherPayerClaimControlNo = @REF02_OtherPayerClaimControlNo where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                            oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerClaimControlNo", oSegment.get_DataElementValue(2, 0));
                            oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);

                            oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    break;
                #endregion
                #region OtherSubscriberAttendingProvider
                // 2330C through 2330I share one shape. NM1 writes nothing, and REF stores REF01
                // and REF02 into a column pair, named for that loop's provider, on the
                // other-subscriber row from the latest SBR.
                case "2330C":
                    // The NM1 branch is empty, so this provider's name is not stored; only its REF
                    // is.
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored together with no qualifier check; a later REF
                        // in this loop replaces both.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerAttendingSecondIdQlfr = @REF01_OtherPayerAttendingSecondIdQlfr, 
                        REF02_OtherPayerAttendingSecondId = @REF02_OtherPayerAttendingSecondId 
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerAttendingSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerAttendingSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberOperatingProvider
                // Operating provider under the other payer; the REF goes to the operating pair of
                // columns.
                case "2330D":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // Same pair handling: the qualifier and the ID, last REF wins.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerOperatingSecondIdQlfr = @REF01_OtherPayerOperatingSecondIdQlfr, 
                        REF02_OtherPayerOperatingSecondId = @REF02_OtherPayerOperatingSecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerOperatingSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerOperatingSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberOtherOperatingProvider
                // Other operating provider under the other payer.
                case "2330E":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored into the other-operating pair.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerOtherOperatingSecondIdQlfr = @REF01_OtherPayerOtherOperatingSecondIdQlfr, 
                        REF02_OtherPayerOtherOperatingSecondId = @REF02_OtherPayerOtherOperatingSecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerOtherOperatingSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerOtherOperatingSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberServiceFacility
                // Service facility under the other payer.
                case "2330F":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored into the service-facility pair.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerServiceFacilitySecondIdQlfr = @REF01_OtherPayerServiceFacilitySecondIdQlfr, 
                        REF02_OtherPayerServiceFacilitySecondId = @REF02_OtherPayerServiceFacilitySecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerServiceFacilitySecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerServiceFacilitySecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberRenderingProvider
                // Rendering provider under the other payer.
                case "2330G":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored into the rendering pair.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerRenderingSecondIdQlfr = @REF01_OtherPayerRenderingSecondIdQlfr, 
                        REF02_OtherPayerRenderingSecondId = @REF02_OtherPayerRenderingSecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerRenderingSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerRenderingSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberReferringProvider
                // Referring provider under the other payer.
                case "2330H":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored into the referring pair.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerReferringSecondIdQlfr = @REF01_OtherPayerReferringSecondIdQlfr, 
                        REF02_OtherPayerReferringSecondId = @REF02_OtherPayerReferringSecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerReferringSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerReferringSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region OtherSubscriberBillingProvider
                // Billing provider under the other payer; the last of the 2330 sub-loops handled
                // here.
                case "2330I":
                    if (sSegID == "NM1")
                    {
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored into the billing pair, keyed by the latest
                        // SBR's row.
                        sSQL = @"UPDATE [In_837X223_OtherSubscriberInfo] SET REF01_OtherPayerBillingSecondIdQlfr = @REF01_OtherPayerBillingSecondIdQlfr, 
                        REF02_OtherPayerBillingSecondId = @REF02_OtherPayerBillingSecondId
                        where OtherSubscriberInfokey = @OtherSubscriberInfokey";
                        oDaOtherSubscriberInfo.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF01_OtherPayerBillingSecondIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@REF02_OtherPayerBillingSecondId", oSegment.get_DataElementValue(2, 0));
                        oDaOtherSubscriberInfo.UpdateCommand.Parameters.AddWithValue("@OtherSubscriberInfokey", nOtherSubscriberInfokey);
                        oDaOtherSubscriberInfo.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLine
                // Service line loop. LX starts each line with a new row tied to the current claim.
                // SV2 and the other segments here, and the 2410 and 2420 loops, update it by
                // nServiceLinekey. A second LX moves the key on, so segments after it go to the
                // newer line.
                case "2400":
                    if (sSegID == "LX")
                    {
                        // The insert covers columns for the 2400, 2410 and 2420 loops. Only LX01
                        // comes from this segment, and the trailing SELECT returns the new line's
                        // key.
                        sSQL = @"INSERT INTO [In_837X223_ServiceLine] (Claimskey, LX01_AssignedNumber, 

                        SV201_ServiceLineRevenueCode, SV202_01_ProductServiceIdQlfr, SV202_02_ProcedureCode, SV202_03_ProcedureModifier1,  
                        SV202_04_ProcedureModifier2, SV202_05_ProcedureModifier3, SV202_06_ProcedureModifier4, SV202_07_ServiceDescription, 
                        SV203_LineItemChargeAmount, SV204_UnitForMeasurement_Code, SV205_ServiceUnitCount, SV207_LineItemDeniedCharge, 
                        PWK01_LineSupplementAttachReportTypeCode, PWK02_LineSupplementAttachTransmissnCode, PWK06_LineSupplementAttachControlNo, 
                        DTP02_ServiceDateFormatQlfr, DTP03_ServiceDate, 
                        REF02_LineItemControlNumber, REF02_RepricedLineItemRefNo, REF02_AdjustedRepricedLineItemRefNo, 
                        AMT02_ServiceTaxAmount, AMT02_FacilityTaxAmount, NTE01_ThirdPartyNoteCode, NTE02_ThirdPartyText, 
                        HCP01_PricingMethodology, HCP02_AllowedAmount, HCP03_SavingsAmount, HCP04_RepricingOrganizationID, HCP05_RepricingPerDiemFlatRateAmount, 
                        HCP06_ApprovedDrgCode, HCP07_ApprovedDrgAmount, HCP08_ProductServiceId, HCP09_ProductServiceIdQlfr, 
                        HCP10_RepricedApprovedHCPCS_Code, HCP11_RepricedUnitMeasurementCode, HCP12_RepricedApprovedServiceUnitCount, 
                        HCP13_RepricedRejectReasonCode, HCP14_RepricedPolicyComplianceCode, HCP15_RepricedExceptionCode, 
                        LIN03_NationalDrugCode, 
                        CTP04_NationalDrugUnitCount, CTP05_01_UnitMeasurementCode, REF01_PrescriptionQlfr, REF02_PrescriptionNumber, 
                        NM103_OperatingPhysicianLastName, NM104_OperatingPhysicianFirst, NM105_OperatingPhysicianMiddle, 
                        NM107_OperatingPhysicianSuffix, NM109_OperatingPhysicianID, 
                        REF01_OperatingPhysicianSecondaryQlfr, REF02_OperatingPhysicianSecondaryID, REF04_02_OperatingPhysicianSecondaryPayerID, 
                        NM103_OtherOperatingPhysicianLastName, NM104_OtherOperatingPhysicianFirst, NM105_OtherOperatingPhysicianMiddle, 
                        NM107_OtherOperatingPhysicianSuffix, NM109_OtherOperatingPhysicianID, 
                        REF01_OtherOperatingPhysicianSecondaryQlfr, REF02_OtherOperatingPhysicianSecondaryID, REF04_02_OtherOperatingPhysicianSecondaryPayerID, 
                        NM103_RenderingProviderLastName, NM104_RenderingProviderFirst, NM105_RenderingProviderMiddle, 
                        NM107_RenderingProviderSuffix, NM109_RenderingProviderID, 
                        REF01_RenderingProviderSecondaryQlfr, REF02_RenderingProviderSecondaryID, REF04_02_RenderingProviderSecondaryPayerID, 
                        NM103_ReferringProviderLastName, NM104_ReferringProviderFirst, NM105_ReferringProviderMiddle, 
                        NM107_ReferringProviderSuffix, NM109_ReferringProviderID, 
                        REF01_ReferringProviderSecondaryIdQlfr, REF02_ReferringProviderSecondaryID, REF04_02_ReferngProvdrSecndryPayrIdNo) 
                        values 
                        (@Claimskey, @LX01_AssignedNumber, 

                        @SV201_ServiceLineRevenueCode, @SV202_01_ProductServiceIdQlfr, @SV202_02_ProcedureCode, @SV202_03_ProcedureModifier1,  
                        @SV202_04_ProcedureModifier2, @SV202_05_ProcedureModifier3, @SV202_06_ProcedureModifier4, @SV202_07_ServiceDescription, 
                        @SV203_LineItemChargeAmount, @SV204_UnitForMeasurement_Code, @SV205_ServiceUnitCount, @SV207_LineItemDeniedCharge, 
                        @PWK01_LineSupplementAttachReportTypeCode, @PWK02_LineSupplementAttachTransmissnCode, @PWK06_LineSupplementAttachControlNo, 
                        @DTP02_ServiceDateFormatQlfr, @DTP03_ServiceDate, 
                        @REF02_LineItemControlNumber, @REF02_RepricedLineItemRefNo, @REF02_AdjustedRepricedLineItemRefNo,
                        @AMT02_ServiceTaxAmount, @AMT02_FacilityTaxAmount, @NTE01_ThirdPartyNoteCode, @NTE02_ThirdPartyText, 
                        @HCP01_PricingMethodology, @HCP02_AllowedAmount, @HCP03_SavingsAmount, @HCP04_RepricingOrganizationID, @HCP05_RepricingPerDiemFlatRateAmount, 
                        @HCP06_ApprovedDrgCode, @HCP07_ApprovedDrgAmount, @HCP08_ProductServiceId, @HCP09_ProductServiceIdQlfr, 
                        @HCP10_RepricedApprovedHCPCS_Code, @HCP11_RepricedUnitMeasurementCode, @HCP12_RepricedApprovedServiceUnitCount, 
                        @HCP13_RepricedRejectReasonCode, @HCP14_RepricedPolicyComplianceCode, @HCP15_RepricedExceptionCode, 
                        @LIN03_NationalDrugCode, 
                        @CTP04_NationalDrugUnitCount, @CTP05_01_UnitMeasurementCode, @REF01_PrescriptionQlfr, @REF02_PrescriptionNumber, 
                        @NM103_OperatingPhysicianLastName, @NM104_OperatingPhysicianFirst, @NM105_OperatingPhysicianMiddle, 
                        @NM107_OperatingPhysicianSuffix, @NM109_OperatingPhysicianID, 
                        @REF01_OperatingPhysicianSecondaryQlfr, @REF02_OperatingPhysicianSecondaryID, @REF04_02_OperatingPhysicianSecondaryPayerID, 
                        @NM103_OtherOperatingPhysicianLastName, @NM104_OtherOperatingPhysicianFirst, @NM105_OtherOperatingPhysicianMiddle, 
                        @NM107_OtherOperatingPhysicianSuffix, @NM109_OtherOperatingPhysicianID, 
                        @REF01_OtherOperatingPhysicianSecondaryQlfr, @REF02_OtherOperatingPhysicianSecondaryID, @REF04_02_OtherOperatingPhysicianSecondaryPayerID, 
                        @NM103_RenderingProviderLastName, @NM104_RenderingProviderFirst, @NM105_RenderingProviderMiddle, 
                        @NM107_RenderingProviderSuffix, @NM109_RenderingProviderID, 
                        @REF01_RenderingProviderSecondaryQlfr, @REF02_RenderingProviderSecondaryID, @REF04_02_RenderingProviderSecondaryPayerID, 
                        @NM103_ReferringProviderLastName, @NM104_ReferringProviderFirst, @NM105_ReferringProviderMiddle, 
                        @NM107_ReferringProviderSuffix, @NM109_ReferringProviderID, 
                        @REF01_ReferringProviderSecondaryIdQlfr, @REF02_ReferringProviderSecondaryID, @REF04_02_ReferngProvdrSecndryPayrIdNo);
                        SELECT scope_identity()";


                        oDaServiceLine.InsertCommand = new SqlCommand(sSQL, oConnection);
                        // Claimskey from the latest CLM ties the line to its claim. An LX handled
                        // before any CLM would attach to the previous claim's key.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@Claimskey", nClaimskey);

                        // LX01, the line's assigned number, is stored as text. Nothing here checks
                        // it against the order of the lines.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@LX01_AssignedNumber", oSegment.get_DataElementValue(1, 0));
                        // From SV2 onward every column starts empty and is set by the later
                        // branches in this loop and its child loops.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV201_ServiceLineRevenueCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_01_ProductServiceIdQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_02_ProcedureCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_03_ProcedureModifier1", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_04_ProcedureModifier2", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_05_ProcedureModifier3", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_06_ProcedureModifier4", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV202_07_ServiceDescription", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV203_LineItemChargeAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV204_UnitForMeasurement_Code", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV205_ServiceUnitCount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@SV207_LineItemDeniedCharge", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@PWK01_LineSupplementAttachReportTypeCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@PWK02_LineSupplementAttachTransmissnCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@PWK06_LineSupplementAttachControlNo", "");
                        // Only a DTP with qualifier 472 later fills these two date columns.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@DTP02_ServiceDateFormatQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@DTP03_ServiceDate", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_LineItemControlNumber", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_RepricedLineItemRefNo", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_AdjustedRepricedLineItemRefNo", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@AMT02_ServiceTaxAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@AMT02_FacilityTaxAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NTE01_ThirdPartyNoteCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NTE02_ThirdPartyText", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP01_PricingMethodology", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP02_AllowedAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP03_SavingsAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP04_RepricingOrganizationID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP05_RepricingPerDiemFlatRateAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP06_ApprovedDrgCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP07_ApprovedDrgAmount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP08_ProductServiceId", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP09_ProductServiceIdQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP10_RepricedApprovedHCPCS_Code", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP11_RepricedUnitMeasurementCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP12_RepricedApprovedServiceUnitCount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP13_RepricedRejectReasonCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP14_RepricedPolicyComplianceCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@HCP15_RepricedExceptionCode", "");
                        // The LIN, CTP and prescription REF columns are filled by loop 2410.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@LIN03_NationalDrugCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@CTP04_NationalDrugUnitCount", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@CTP05_01_UnitMeasurementCode", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF01_PrescriptionQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_PrescriptionNumber", "");
                        // The provider columns for 2420A to 2420D are filled by their NM1 and REF
                        // branches, all on this service line row.
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM103_OperatingPhysicianLastName", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM104_OperatingPhysicianFirst", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM105_OperatingPhysicianMiddle", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM107_OperatingPhysicianSuffix", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM109_OperatingPhysicianID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF01_OperatingPhysicianSecondaryQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_OperatingPhysicianSecondaryID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF04_02_OperatingPhysicianSecondaryPayerID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM103_OtherOperatingPhysicianLastName", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM104_OtherOperatingPhysicianFirst", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM105_OtherOperatingPhysicianMiddle", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM107_OtherOperatingPhysicianSuffix", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM109_OtherOperatingPhysicianID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF01_OtherOperatingPhysicianSecondaryQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_OtherOperatingPhysicianSecondaryID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF04_02_OtherOperatingPhysicianSecondaryPayerID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM103_RenderingProviderLastName", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM104_RenderingProviderFirst", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM105_RenderingProviderMiddle", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM107_RenderingProviderSuffix", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM109_RenderingProviderID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF01_RenderingProviderSecondaryQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_RenderingProviderSecondaryID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF04_02_RenderingProviderSecondaryPayerID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM103_ReferringProviderLastName", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM104_ReferringProviderFirst", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM105_ReferringProviderMiddle", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM107_ReferringProviderSuffix", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@NM109_ReferringProviderID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF01_ReferringProviderSecondaryIdQlfr", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF02_ReferringProviderSecondaryID", "");
                        oDaServiceLine.InsertCommand.Parameters.AddWithValue("@REF04_02_ReferngProvdrSecndryPayrIdNo", "");

                        // The new line's key goes to nServiceLinekey, using the same
                        // scope_identity parse as the claim. The 2430 adjustment rows link to it.
                        nServiceLinekey = int.Parse(oDaServiceLine.InsertCommand.ExecuteScalar().ToString());

                    }
                    else if (sSegID == "SV2")
                    {
                        // SV201 is simple. SV202 is a composite read as components 1 to 7. SV203,
                        // SV204, SV205 and SV207 follow, and SV206 is not read.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET SV201_ServiceLineRevenueCode = @SV201_ServiceLineRevenueCode, 
                    SV202_01_ProductServiceIdQlfr = @SV202_01_ProductServiceIdQlfr, SV202_02_ProcedureCode = @SV202_02_ProcedureCode,
                    SV202_03_ProcedureModifier1 = @SV202_03_ProcedureModifier1, SV202_04_ProcedureModifier2 = @SV202_04_ProcedureModifier2, 
                    SV202_05_ProcedureModifier3 = @SV202_05_ProcedureModifier3, SV202_06_ProcedureModifier4 = @SV202_06_ProcedureModifier4, 
                    SV202_07_ServiceDescription = @SV202_07_ServiceDescription, SV203_LineItemChargeAmount = @SV203_LineItemChargeAmount,
                    SV204_UnitForMeasurement_Code = @SV204_UnitForMeasurement_Code, SV205_ServiceUnitCount = @SV205_ServiceUnitCount, 
                    SV207_LineItemDeniedCharge = @SV207_LineItemDeniedCharge
                    where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV201_ServiceLineRevenueCode", oSegment.get_DataElementValue(1, 0));
                        // Example: an SV202 with components HC and X1234 sets the qualifier to HC
                        // and the procedure code to X1234. The four modifiers and the description
                        // take whatever the segment yields for absent components.
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_01_ProductServiceIdQlfr", oSegment.get_DataElementValue(2, 1));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_02_ProcedureCode", oSegment.get_DataElementValue(2, 2));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_03_ProcedureModifier1", oSegment.get_DataElementValue(2, 3));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_04_ProcedureModifier2", oSegment.get_DataElementValue(2, 4));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_05_ProcedureModifier3", oSegment.get_DataElementValue(2, 5));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_06_ProcedureModifier4", oSegment.get_DataElementValue(2, 6));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV202_07_ServiceDescription", oSegment.get_DataElementValue(2, 7));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV203_LineItemChargeAmount", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV204_UnitForMeasurement_Code", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV205_ServiceUnitCount", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@SV207_LineItemDeniedCharge", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "PWK")
                    {
                        // Line-level PWK keeps elements 1, 2 and 6. A second PWK on the same line
                        // replaces all three values.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET PWK01_LineSupplementAttachReportTypeCode = @PWK01_LineSupplementAttachReportTypeCode, 
                        PWK02_LineSupplementAttachTransmissnCode = @PWK02_LineSupplementAttachTransmissnCode, PWK06_LineSupplementAttachControlNo = @PWK06_LineSupplementAttachControlNo
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@PWK01_LineSupplementAttachReportTypeCode", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@PWK02_LineSupplementAttachTransmissnCode", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@PWK06_LineSupplementAttachControlNo", oSegment.get_DataElementValue(6, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "DTP")
                    {
                        // DTP01 selects whether the date is stored at all.
                        sQlfr = oSegment.get_DataElementValue(1);
                        // Only DTP01 "472" is kept, with its format qualifier and date; other
                        // qualifiers write nothing. Unlike the claim-level dates, DTP02 is stored
                        // alongside DTP03 here.
                        if (sQlfr == "472")
                        {
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET DTP02_ServiceDateFormatQlfr = @DTP02_ServiceDateFormatQlfr,
                            DTP03_ServiceDate = @DTP03_ServiceDate where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@DTP02_ServiceDateFormatQlfr", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@DTP03_ServiceDate", oSegment.get_DataElementValue(3, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "REF")
                    {
                        // Three qualifiers are recognised, 9B, 9D and 6R, and each stores REF02
                        // only. Any other REF in this loop is dropped.
                        sQlfr = oSegment.get_DataElementValue(1);
                        if (sQlfr == "9B")
                        {
                            // 9B writes the repriced line item reference column.
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF02_RepricedLineItemRefNo = @REF02_RepricedLineItemRefNo 
                            where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_RepricedLineItemRefNo", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "9D")
                        {
                            // 9D writes the adjusted repriced line item reference column.
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF02_AdjustedRepricedLineItemRefNo = @REF02_AdjustedRepricedLineItemRefNo 
                            where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_AdjustedRepricedLineItemRefNo", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "6R")
                        {
                            // 6R writes the line item control number column.
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF02_LineItemControlNumber = @REF02_LineItemControlNumber 
                            where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_LineItemControlNumber", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "AMT")
                    {
                        sQlfr = oSegment.get_DataElementValue(1);
                        // GT and N8 go to two columns; any other AMT01 writes nothing.
                        if (sQlfr == "GT")
                        {
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET AMT02_ServiceTaxAmount = @AMT02_ServiceTaxAmount where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@AMT02_ServiceTaxAmount", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                        else if (sQlfr == "N8")
                        {
                            // N8 writes the facility tax amount column.
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET AMT02_FacilityTaxAmount = @AMT02_FacilityTaxAmount where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@AMT02_FacilityTaxAmount", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "NTE")
                    {
                        // Only TPO notes are stored, code and text together. Another NTE01 writes
                        // nothing, and a second TPO replaces the first.
                        sQlfr = oSegment.get_DataElementValue(1);
                        if (sQlfr == "TPO")
                        {
                            sSQL = @"UPDATE [In_837X223_ServiceLine] SET NTE01_ThirdPartyNoteCode = @NTE01_ThirdPartyNoteCode, NTE02_ThirdPartyText = @NTE02_ThirdPartyText 
                            where ServiceLinekey = @ServiceLinekey";
                            oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NTE01_ThirdPartyNoteCode", oSegment.get_DataElementValue(1, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NTE02_ThirdPartyText", oSegment.get_DataElementValue(2, 0));
                            oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                            oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    else if (sSegID == "HCP")
                    {
                        // All fifteen HCP elements map by position here, including HCP09 and
                        // HCP10, which the claim-level HCP skips.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET HCP01_PricingMethodology = @HCP01_PricingMethodology, HCP02_AllowedAmount = @HCP02_AllowedAmount, 
                        HCP03_SavingsAmount = @HCP03_SavingsAmount, HCP04_RepricingOrganizationID = @HCP04_RepricingOrganizationID, 
                        HCP05_RepricingPerDiemFlatRateAmount = @HCP05_RepricingPerDiemFlatRateAmount, HCP06_ApprovedDrgCode = @HCP06_ApprovedDrgCode,
                        HCP07_ApprovedDrgAmount = @HCP07_ApprovedDrgAmount, HCP08_ProductServiceId = @HCP08_ProductServiceId,
                        HCP09_ProductServiceIdQlfr = @HCP09_ProductServiceIdQlfr, 
                        HCP10_RepricedApprovedHCPCS_Code = @HCP10_RepricedApprovedHCPCS_Code, HCP11_RepricedUnitMeasurementCode = @HCP11_RepricedUnitMeasurementCode, 
                        HCP12_RepricedApprovedServiceUnitCount = @HCP12_RepricedApprovedServiceUnitCount, HCP13_RepricedRejectReasonCode = @HCP13_RepricedRejectReasonCode,
                        HCP14_RepricedPolicyComplianceCode = @HCP14_RepricedPolicyComplianceCode, HCP15_RepricedExceptionCode = @HCP15_RepricedExceptionCode
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP01_PricingMethodology", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP02_AllowedAmount", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP03_SavingsAmount", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP04_RepricingOrganizationID", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP05_RepricingPerDiemFlatRateAmount", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP06_ApprovedDrgCode", oSegment.get_DataElementValue(6, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP07_ApprovedDrgAmount", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP08_ProductServiceId", oSegment.get_DataElementValue(8, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP09_ProductServiceIdQlfr", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP10_RepricedApprovedHCPCS_Code", oSegment.get_DataElementValue(10, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP11_RepricedUnitMeasurementCode", oSegment.get_DataElementValue(11, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP12_RepricedApprovedServiceUnitCount", oSegment.get_DataElementValue(12, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP13_RepricedRejectReasonCode", oSegment.get_DataElementValue(13, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP14_RepricedPolicyComplianceCode", oSegment.get_DataElementValue(14, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@HCP15_RepricedExceptionCode", oSegment.get_DataElementValue(15, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineForms
                // The 2410 segments update the current service line row rather than creating rows
                // of their own.
                case "2410":
                    if (sSegID == "LIN")
                    {
                        // Only LIN03 is stored; LIN01 and LIN02 are not read.
                        sSQL = "UPDATE [In_837X223_ServiceLine] SET LIN03_NationalDrugCode = @LIN03_NationalDrugCode where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@LIN03_NationalDrugCode", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "CTP")
                    {
                        // CTP04 and component 1 of CTP05 are stored; CTP01 to CTP03 are not read.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET CTP04_NationalDrugUnitCount = @CTP04_NationalDrugUnitCount, CTP05_01_UnitMeasurementCode = @CTP05_01_UnitMeasurementCode 
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@CTP04_NationalDrugUnitCount", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@CTP05_01_UnitMeasurementCode", oSegment.get_DataElementValue(5, 1));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // There is no qualifier check. REF01 and REF02 are stored together, and a
                        // later REF in this loop replaces them.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF01_PrescriptionQlfr = @REF01_PrescriptionQlfr, REF02_PrescriptionNumber = @REF02_PrescriptionNumber 
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF01_PrescriptionQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_PrescriptionNumber", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineAttendingProvider
                // This case writes the service line's OperatingPhysician columns, updating the
                // line from the latest LX.
                case "2420A":
                    if (sSegID == "NM1")
                    {
                        // NM103 to NM105, NM107 and NM109 are kept, by position.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET NM103_OperatingPhysicianLastName = @NM103_OperatingPhysicianLastName, 
                        NM104_OperatingPhysicianFirst = @NM104_OperatingPhysicianFirst, NM105_OperatingPhysicianMiddle = @NM105_OperatingPhysicianMiddle, 
                        NM107_OperatingPhysicianSuffix = @NM107_OperatingPhysicianSuffix, NM109_OperatingPhysicianID = @NM109_OperatingPhysicianID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM103_OperatingPhysicianLastName", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM104_OperatingPhysicianFirst", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM105_OperatingPhysicianMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM107_OperatingPhysicianSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM109_OperatingPhysicianID", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);
                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01 and REF02 are stored, plus component 2 of REF04. REF03 is not
                        // read.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF01_OperatingPhysicianSecondaryQlfr = @REF01_OperatingPhysicianSecondaryQlfr, 
                        REF02_OperatingPhysicianSecondaryID = @REF02_OperatingPhysicianSecondaryID, 
                        REF04_02_OperatingPhysicianSecondaryPayerID = @REF04_02_OperatingPhysicianSecondaryPayerID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF01_OperatingPhysicianSecondaryQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_OperatingPhysicianSecondaryID", oSegment.get_DataElementValue(2, 0));
                        // get_DataElementValue(4, 2) reads element 4, component 2.
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF04_02_OperatingPhysicianSecondaryPayerID", oSegment.get_DataElementValue(4, 2));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineOtherOperatingProvider
                // Other operating physician for the line, into the OtherOperatingPhysician
                // columns.
                case "2420B":
                    if (sSegID == "NM1")
                    {
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET NM103_OtherOperatingPhysicianLastName = @NM103_OtherOperatingPhysicianLastName, 
                        NM104_OtherOperatingPhysicianFirst = @NM104_OtherOperatingPhysicianFirst, NM105_OtherOperatingPhysicianMiddle = @NM105_OtherOperatingPhysicianMiddle, 
                        NM107_OtherOperatingPhysicianSuffix = @NM107_OtherOperatingPhysicianSuffix, NM109_OtherOperatingPhysicianID = @NM109_OtherOperatingPhysicianID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM103_OtherOperatingPhysicianLastName", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM104_OtherOperatingPhysicianFirst", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM105_OtherOperatingPhysicianMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM107_OtherOperatingPhysicianSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM109_OtherOperatingPhysicianID", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);
                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // Same REF handling: REF01, REF02 and component 2 of REF04.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF01_OtherOperatingPhysicianSecondaryQlfr = @REF01_OtherOperatingPhysicianSecondaryQlfr, 
                        REF02_OtherOperatingPhysicianSecondaryID = @REF02_OtherOperatingPhysicianSecondaryID, 
                        REF04_02_OtherOperatingPhysicianSecondaryPayerID = @REF04_02_OtherOperatingPhysicianSecondaryPayerID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF01_OtherOperatingPhysicianSecondaryQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_OtherOperatingPhysicianSecondaryID", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF04_02_OtherOperatingPhysicianSecondaryPayerID", oSegment.get_DataElementValue(4, 2));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineRenderingProvider
                // Rendering provider for the line, into the RenderingProvider columns.
                case "2420C":
                    if (sSegID == "NM1")
                    {
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET NM103_RenderingProviderLastName = @NM103_RenderingProviderLastName, 
                        NM104_RenderingProviderFirst = @NM104_RenderingProviderFirst, NM105_RenderingProviderMiddle = @NM105_RenderingProviderMiddle, 
                        NM107_RenderingProviderSuffix = @NM107_RenderingProviderSuffix, NM109_RenderingProviderID = @NM109_RenderingProviderID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM103_RenderingProviderLastName", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM104_RenderingProviderFirst", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM105_RenderingProviderMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM107_RenderingProviderSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM109_RenderingProviderID", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);
                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01, REF02 and component 2 of REF04 are stored; a later REF replaces
                        // all three.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF01_RenderingProviderSecondaryQlfr = @REF01_RenderingProviderSecondaryQlfr, 
                        REF02_RenderingProviderSecondaryID = @REF02_RenderingProviderSecondaryID, 
                        REF04_02_RenderingProviderSecondaryPayerID = @REF04_02_RenderingProviderSecondaryPayerID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF01_RenderingProviderSecondaryQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_RenderingProviderSecondaryID", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF04_02_RenderingProviderSecondaryPayerID", oSegment.get_DataElementValue(4, 2));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineReferringProvider
                // Referring provider for the line, into the ReferringProvider columns.
                case "2420D":
                    if (sSegID == "NM1")
                    {
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET NM103_ReferringProviderLastName = @NM103_ReferringProviderLastName, 
                        NM104_ReferringProviderFirst = @NM104_ReferringProviderFirst, NM105_ReferringProviderMiddle = @NM105_ReferringProviderMiddle, 
                        NM107_ReferringProviderSuffix = @NM107_ReferringProviderSuffix, NM109_ReferringProviderID = @NM109_ReferringProviderID
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM103_ReferringProviderLastName", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM104_ReferringProviderFirst", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM105_ReferringProviderMiddle", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM107_ReferringProviderSuffix", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@NM109_ReferringProviderID", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);
                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "REF")
                    {
                        // REF01, REF02 and component 2 of REF04 are stored, into the column whose
                        // shortened name ends in PayrIdNo.
                        sSQL = @"UPDATE [In_837X223_ServiceLine] SET REF01_ReferringProviderSecondaryIdQlfr = @REF01_ReferringProviderSecondaryIdQlfr, 
                        REF02_ReferringProviderSecondaryID = @REF02_ReferringProviderSecondaryID, 
                        REF04_02_ReferngProvdrSecndryPayrIdNo = @REF04_02_ReferngProvdrSecndryPayrIdNo
                        where ServiceLinekey = @ServiceLinekey";
                        oDaServiceLine.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF01_ReferringProviderSecondaryIdQlfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF02_ReferringProviderSecondaryID", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@REF04_02_ReferngProvdrSecndryPayrIdNo", oSegment.get_DataElementValue(4, 2));
                        oDaServiceLine.UpdateCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);

                        oDaServiceLine.UpdateCommand.ExecuteNonQuery();
                    }
                    break;
                #endregion
                #region ServiceLineAdj
                // Line adjudication. Each SVD inserts a new adjustment row tied to the current
                // service line. CAS, DTP and AMT in this loop update that row by
                // nServiceLineAdjkey.
                case "2430":
                    if (sSegID == "SVD")
                    {
                        // SVD elements 1 to 6 are inserted, with SVD03 split into components. The
                        // CAS, DTP and AMT columns start empty.
                        sSQL = @"INSERT INTO [In_837X223_ServiceLineAdj] (ServiceLinekey, SVD01_OtherPayerPrimaryIdfr, SVD02_ServiceLinePaidAmount, 
                        SVD03_01_ProductServiceIdQlfr, SVD03_02_ProcedureCode, SVD03_03_ProcedureModifier1, SVD03_04_ProcedurModifier2, 
                        SVD03_05_ProcedureModifier3, SVD03_06_ProcedureModifier4, SVD03_07_ProcedureCodeDesc, 
                        SVD04_ServiceLineRevenueCode, SVD05_PaidServiceUnitCount, SVD06_BundledLineNumber, 
                        CAS01_AdjustmentReasonCode, CAS02_AdjustmentAmount, CAS03_AdjustmentQuantity, CAS04_Quantity, 
                        CAS05_AdjustmentReasonCode2, CAS06_AdjustmentAmount2, CAS07_AdjustmentQuantity2, CAS08_AdjustmentReasonCode3, 
                        CAS09_AdjustmentAmount3, CAS10_AdjustmentQuantity3, CAS11_AdjustmentReasonCode4, CAS12_AdjustmentAmount4, 
                        CAS13_AdjustmentQuantity4, CAS14_AdjustmentReasonCode5, CAS15_AdjustmentAmount5, CAS16_AdjustmentQuantity5, 
                        CAS17_AdjustmentReasonCode6, CAS18_AdjustmentAmount6, CAS19_AdjustmentQuantity6, DTP03_AdjudicationPaymentDate, 
                        AMT02_RemainingPatientLiability) 
                        values 
                        (@ServiceLinekey, @SVD01_OtherPayerPrimaryIdfr, @SVD02_ServiceLinePaidAmount, 
                        @SVD03_01_ProductServiceIdQlfr, @SVD03_02_ProcedureCode, @SVD03_03_ProcedureModifier1, @SVD03_04_ProcedurModifier2, 
                        @SVD03_05_ProcedureModifier3, @SVD03_06_ProcedureModifier4, @SVD03_07_ProcedureCodeDesc, 
                        @SVD04_ServiceLineRevenueCode, @SVD05_PaidServiceUnitCount, @SVD06_BundledLineNumber, 
                        @CAS01_AdjustmentReasonCode, @CAS02_AdjustmentAmount, @CAS03_AdjustmentQuantity, @CAS04_Quantity,
                        @CAS05_AdjustmentReasonCode2, @CAS06_AdjustmentAmount2, @CAS07_AdjustmentQuantity2, @CAS08_AdjustmentReasonCode3, 
                        @CAS09_AdjustmentAmount3, @CAS10_AdjustmentQuantity3, @CAS11_AdjustmentReasonCode4, @CAS12_AdjustmentAmount4, 
                        @CAS13_AdjustmentQuantity4, @CAS14_AdjustmentReasonCode5, @CAS15_AdjustmentAmount5, @CAS16_AdjustmentQuantity5, 
                        @CAS17_AdjustmentReasonCode6, @CAS18_AdjustmentAmount6, @CAS19_AdjustmentQuantity6, @DTP03_AdjudicationPaymentDate, 
                        @AMT02_RemainingPatientLiability);
                        SELECT scope_identity()";

                        oDaServiceLineAdj.InsertCommand = new SqlCommand(sSQL, oConnection);
                        // nServiceLinekey comes from the latest LX, so the adjustment belongs to
                        // that line.
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@ServiceLinekey", nServiceLinekey);
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD01_OtherPayerPrimaryIdfr", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD02_ServiceLinePaidAmount", oSegment.get_DataElementValue(2, 0));
                        // The SVD03 composite is read as components 1 to 7, the same layout as
                        // SV202.
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_01_ProductServiceIdQlfr", oSegment.get_DataElementValue(3, 1));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_02_ProcedureCode", oSegment.get_DataElementValue(3, 2));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_03_ProcedureModifier1", oSegment.get_DataElementValue(3, 3));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_04_ProcedurModifier2", oSegment.get_DataElementValue(3, 4));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_05_ProcedureModifier3", oSegment.get_DataElementValue(3, 5));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_06_ProcedureModifier4", oSegment.get_DataElementValue(3, 6));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD03_07_ProcedureCodeDesc", oSegment.get_DataElementValue(3, 7));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD04_ServiceLineRevenueCode", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD05_PaidServiceUnitCount", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@SVD06_BundledLineNumber", oSegment.get_DataElementValue(6, 0));
                        // The CAS, DTP and AMT columns start empty and are set by the branches
                        // below.
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS01_AdjustmentReasonCode", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS02_AdjustmentAmount", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS03_AdjustmentQuantity", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS04_Quantity", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS05_AdjustmentReasonCode2", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS06_AdjustmentAmount2", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS07_AdjustmentQuantity2", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS08_AdjustmentReasonCode3", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS09_AdjustmentAmount3", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS10_AdjustmentQuantity3", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS11_AdjustmentReasonCode4", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS12_AdjustmentAmount4", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS13_AdjustmentQuantity4", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS14_AdjustmentReasonCode5", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS15_AdjustmentAmount5", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS16_AdjustmentQuantity5", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS17_AdjustmentReasonCode6", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS18_AdjustmentAmount6", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@CAS19_AdjustmentQuantity6", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@DTP03_AdjudicationPaymentDate", "");
                        oDaServiceLineAdj.InsertCommand.Parameters.AddWithValue("@AMT02_RemainingPatientLiability", "");

                        // The key is parsed the same way as the others. Every later CAS, DTP and
                        // AMT in this loop filters on it.
                        nServiceLineAdjkey = int.Parse(oDaServiceLineAdj.InsertCommand.ExecuteScalar().ToString());
                    }
                    else if (sSegID == "CAS")
                    {
                        // CAS elements 1 to 19 go by position to columns CAS01 to CAS19. A second
                        // CAS for the same SVD replaces the first.
                        sSQL = @"UPDATE [In_837X223_ServiceLineAdj] SET CAS01_AdjustmentReasonCode = @CAS01_AdjustmentReasonCode, 
                        CAS02_AdjustmentAmount = @CAS02_AdjustmentAmount, CAS03_AdjustmentQuantity = @CAS03_AdjustmentQuantity,
                        CAS04_Quantity = @CAS04_Quantity, CAS05_AdjustmentReasonCode2 = @CAS05_AdjustmentReasonCode2, 
                        CAS06_AdjustmentAmount2 = @CAS06_AdjustmentAmount2, CAS07_AdjustmentQuantity2 = @CAS07_AdjustmentQuantity2,
                        CAS08_AdjustmentReasonCode3 = @CAS08_AdjustmentReasonCode3, CAS09_AdjustmentAmount3 = @CAS09_AdjustmentAmount3, 
                        CAS10_AdjustmentQuantity3 = @CAS10_AdjustmentQuantity3, CAS11_AdjustmentReasonCode4 = @CAS11_AdjustmentReasonCode4,
                        CAS12_AdjustmentAmount4 = @CAS12_AdjustmentAmount4, CAS13_AdjustmentQuantity4 = @CAS13_AdjustmentQuantity4, 
                        CAS14_AdjustmentReasonCode5 = @CAS14_AdjustmentReasonCode5, CAS15_AdjustmentAmount5 = @CAS15_AdjustmentAmount5, 
                        CAS16_AdjustmentQuantity5 = @CAS16_AdjustmentQuantity5, CAS17_AdjustmentReasonCode6 = @CAS17_AdjustmentReasonCode6, 
                        CAS18_AdjustmentAmount6 = @CAS18_AdjustmentAmount6, CAS19_AdjustmentQuantity6 = @CAS19_AdjustmentQuantity6
                        where ServiceLineAdjkey = @ServiceLineAdjkey";
                        oDaServiceLineAdj.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS01_AdjustmentReasonCode", oSegment.get_DataElementValue(1, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS02_AdjustmentAmount", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS03_AdjustmentQuantity", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS04_Quantity", oSegment.get_DataElementValue(4, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS05_AdjustmentReasonCode2", oSegment.get_DataElementValue(5, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS06_AdjustmentAmount2", oSegment.get_DataElementValue(6, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS07_AdjustmentQuantity2", oSegment.get_DataElementValue(7, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS08_AdjustmentReasonCode3", oSegment.get_DataElementValue(8, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS09_AdjustmentAmount3", oSegment.get_DataElementValue(9, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS10_AdjustmentQuantity3", oSegment.get_DataElementValue(10, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS11_AdjustmentReasonCode4", oSegment.get_DataElementValue(11, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS12_AdjustmentAmount4", oSegment.get_DataElementValue(12, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS13_AdjustmentQuantity4", oSegment.get_DataElementValue(13, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS14_AdjustmentReasonCode5", oSegment.get_DataElementValue(14, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS15_AdjustmentAmount5", oSegment.get_DataElementValue(15, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS16_AdjustmentQuantity5", oSegment.get_DataElementValue(16, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS17_AdjustmentReasonCode6", oSegment.get_DataElementValue(17, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS18_AdjustmentAmount6", oSegment.get_DataElementValue(18, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@CAS19_AdjustmentQuantity6", oSegment.get_DataElementValue(19, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@ServiceLineAdjkey", nServiceLineAdjkey);

                        oDaServiceLineAdj.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "DTP")
                    {
                        // There is no qualifier check. Any DTP here writes DTP03 to the payment
                        // date column.
                        sSQL = @"UPDATE [In_837X223_ServiceLineAdj] SET DTP03_AdjudicationPaymentDate = @DTP03_AdjudicationPaymentDate where ServiceLineAdjkey = @ServiceLineAdjkey";
                        oDaServiceLineAdj.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@DTP03_AdjudicationPaymentDate", oSegment.get_DataElementValue(3, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@ServiceLineAdjkey", nServiceLineAdjkey);
                        oDaServiceLineAdj.UpdateCommand.ExecuteNonQuery();
                    }
                    else if (sSegID == "AMT")
                    {
                        // There is no qualifier check either. Any AMT writes AMT02 to the
                        // remaining patient liability column.
                        sSQL = @"UPDATE [In_837X223_ServiceLineAdj] SET AMT02_RemainingPatientLiability = @AMT02_RemainingPatientLiability where ServiceLineAdjkey = @ServiceLineAdjkey";
                        oDaServiceLineAdj.UpdateCommand = new SqlCommand(sSQL, oConnection);
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@AMT02_RemainingPatientLiability", oSegment.get_DataElementValue(2, 0));
                        oDaServiceLineAdj.UpdateCommand.Parameters.AddWithValue("@ServiceLineAdjkey", nServiceLineAdjkey);
                        oDaServiceLineAdj.UpdateCommand.ExecuteNonQuery();
                    }
                    // This is the last case. Segments from any loop not listed above leave the
                    // method without any effect.
                    break;
                #endregion
            }
        }
    }
}
