/*
 * Loads one X12 file through the Edidev framework and writes its contents into SQL Server tables,
 * one segment at a time in file order. Each segment is routed by its area, loop ID and segment ID.
 * A segment that opens a level (ISA, GS, ST or HL) inserts a row filled with placeholders and
 * records the new identity in a key field. The segments that follow update that row by its key. A
 * child row takes the parent's current key as its foreign key, so these key fields are the shared
 * state, and the order of segments decides which row each update reaches.
 */
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;

using Edidev.FrameworkEDIx64;

namespace Tran837X223A2
{
    public partial class TranslationForm : Form
    {
        /// <summary>
        /// This field is replaced on every call to the translate method. Every command below is
        /// created on it, so all of them must run before the finally block closes it.
        /// </summary>
        private SqlConnection oConnection;
        /// <summary>
        /// The value is read once, when the form is constructed. If the configuration has no
        /// connection string with this name, the collection indexer returns null and reading
        /// ConnectionString throws, so the form cannot be created. Proc_2300_Claim receives this
        /// same string, not the open connection.
        /// </summary>
        private string sConnection = ConfigurationManager.ConnectionStrings["Tran837X223A2"].ConnectionString;

        /// <summary>
        /// In this method the adapters only hold an InsertCommand and an UpdateCommand; Fill and
        /// Update are never called on them. Each branch builds a fresh SqlCommand and assigns it to
        /// the slot, replacing the command the previous segment left there.
        /// </summary>
        private SqlDataAdapter oDaInterchange = new SqlDataAdapter();
        /// <summary>
        /// This adapter holds the GS insert and the GE update. Both work on the functional-group
        /// table and are linked by nFunctionalGroupKey.
        /// </summary>
        private SqlDataAdapter oDaFuncGroup = new SqlDataAdapter();
        /// <summary>
        /// This adapter holds the ST insert and every BHT, 1000A and 1000B update. All of them
        /// target the header table through nHeaderkey.
        /// </summary>
        private SqlDataAdapter oDaHeader = new SqlDataAdapter();
        /// <summary>
        /// This adapter holds the 2000A insert and every update in 2000A, 2010AA, 2010AB and
        /// 2010AC. All of them target the information-source row through nInfoSourcekey.
        /// </summary>
        private SqlDataAdapter oDaInfoSource = new SqlDataAdapter();
        /// <summary>
        /// Besides the subscriber table, this adapter's UpdateCommand slot also carries every
        /// update sent to the dependent table: PAT, and the NM1, N3, N4, DMG and REF segments of
        /// loop 2010CA.
        /// </summary>
        private SqlDataAdapter oDaSubscriber = new SqlDataAdapter();
        /// <summary>
        /// This adapter only ever holds the dependent insert run for a 2000C HL. The updates to
        /// that row are built on oDaSubscriber instead.
        /// </summary>
        private SqlDataAdapter oDaDependent = new SqlDataAdapter();
        private SqlDataAdapter oDaClaims = new SqlDataAdapter();
        private SqlDataAdapter oDaClaimsHi = new SqlDataAdapter();
        private SqlDataAdapter oDaOtherSubscriberInfo = new SqlDataAdapter();
        private SqlDataAdapter oDaServiceLine = new SqlDataAdapter();
        private SqlDataAdapter oDaServiceLineAdj = new SqlDataAdapter();

        /// <summary>
        /// Each field holds the identity of the most recent row inserted at its level. The values
        /// persist between segments and between calls. Every update uses its own level's key; for
        /// example, BHT writes to the header row whose Headerkey equals nHeaderkey. Each insert
        /// copies the key of the level above as its foreign key: a GS insert stores
        /// nInterchangeKey, an ST insert stores nFunctionalGroupKey, and so on down to a dependent
        /// insert, which stores nSubscriberkey. All of them start at 0 on a new form.
        /// </summary>
        private int nInterchangeKey, nFunctionalGroupKey, nHeaderkey, nInfoSourcekey, nSubscriberkey, nDependentkey;
        private int nClaimskey, nClaimsHikey, nOtherSubscriberInfokey, nServiceLinekey, nServiceLineAdjkey;

        /// <summary>
        /// Takes the caller's document by reference, loads the named file into it and translates
        /// every segment in order. Nothing is returned. The results are the rows written through
        /// the connection and the key fields, which are left holding the identities of the last
        /// rows inserted at each level.
        /// </summary>
        private void Proc_Translate_837X223_To_Database(ref ediDocument oEdiDoc, string sEdiPathFile)
        {
            // These hold the current segment's identification, read at the top of each loop pass.
            // Together the three values choose which branch, if any, handles the segment.
            string sSegID, sSegLoopID;
            int nArea;
            // Holds the qualifier for PER contact pairs and for REF reference segments. Every use
            // assigns it immediately before the test, so a value left over from an earlier segment
            // is never the one compared.
            string sQual = string.Empty;

            // Holds the SQL text of the command being built. Each branch overwrites it before
            // creating its SqlCommand, so nothing carries over between segments.
            string sSqlString = string.Empty;

            // One connection serves every insert and update for the whole file. It is closed after
            // the last segment, or when the load or a command throws.
            oConnection = new SqlConnection(sConnection);
            // Open is called before the try block. If Open throws, the finally block is never
            // entered, and there is no open connection to close.
            oConnection.Open();
            try
            {
                // Loading happens inside the try, so a file that fails to load still reaches the
                // finally block. No command has run at that point, so no rows have been written.
                oEdiDoc.LoadEdi(sEdiPathFile);

                // Segments are visited in file order, starting from the first data segment. If
                // this is null, the loop body never runs, and the method only opens and closes the
                // connection.
                ediDataSegment oSegment = oEdiDoc.FirstDataSegment;
                while (oSegment != null)
                {
                    // The three identifiers are copied once per pass. In area 0 only segments with
                    // an empty loop ID are handled. Area 1 handles the empty loop plus 1000A and
                    // 1000B. Area 2 handles loops 2000A through 2010CA. Any other combination
                    // matches no branch and runs no command, except that an area-2 segment is
                    // still passed to Proc_2300_Claim.
                    sSegID = oSegment.ID;
                    sSegLoopID = oSegment.LoopID;
                    nArea = oSegment.Area;

                    #region Area 0
                    // Area 0 holds the interchange and functional-group envelope. ISA and GS open
                    // rows, and GE and IEA later write their trailer counts onto those same rows.
                    if (nArea == 0)
                    {
                        // Only envelope segments outside any loop are examined here. An area-0
                        // segment with a non-empty loop ID passes through without any command.
                        if (sSegLoopID == "")
                        {
                            // ISA starts a new interchange row. Every later GS stores the key it
                            // produces, so an interchange must be inserted before any group inside
                            // it is read.
                            if (sSegID == "ISA")
                            {
                                #region INSERT INTO INTERCHANGE
                                // The batch ends with SELECT scope_identity(), so one round trip
                                // inserts the row and returns the identity created by that insert
                                // in the same scope. ExecuteScalar returns that value as the first
                                // column of the first row.
                                sSqlString = "INSERT INTO [InterchangeInbound] (ISA01_AuthorizationInfoQlfr, ISA02_AuthorizationInfo, ISA03_SecurityInfoQlfr,\r\n" +
                                                "                                    ISA04_SecurityInfo, ISA05_SenderIdQlfr, ISA06_SenderId, ISA07_ReceiverIdQlfr, ISA08_ReceiverId, ISA09_Date, \r\n" +
                                                "                                    ISA10_Time, ISA11_RepetitionSeparator, ISA12_ControlVersionNumber, ISA13_ControlNumber, \r\n" +
                                                "                                    ISA14_AcknowledgmentRequested, ISA15_UsageIndicator, ISA16_ComponentElementSeparator) \r\n" +
                                                "                                    values \r\n" +
                                                "                                    (@ISA01_AuthorizationInfoQlfr, @ISA02_AuthorizationInfo, @ISA03_SecurityInfoQlfr,\r\n" +
                                                "                                    @ISA04_SecurityInfo, @ISA05_SenderIdQlfr, @ISA06_SenderId, @ISA07_ReceiverIdQlfr, @ISA08_ReceiverId, @ISA09_Date, \r\n" +
                                                "                                    @ISA10_Time, @ISA11_RepetitionSeparator, @ISA12_ControlVersionNumber, @ISA13_ControlNumber, \r\n" +
                                                "                                    @ISA14_AcknowledgmentRequested, @ISA15_UsageIndicator, @ISA16_ComponentElementSeparator);\r\n" +
                                                "                                    SELECT scope_identity()";

                                // The command is built on the single open connection. Building it
                                // does not contact the server; the batch runs only when
                                // ExecuteScalar is called below.
                                oDaInterchange.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                // All sixteen ISA elements are passed as read, each to the
                                // parameter of the same number; for example, element 6 goes to
                                // @ISA06_SenderId. AddWithValue infers the SQL type from the .NET
                                // string, so SQL Server converts the value for any column that is
                                // not text.
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA01_AuthorizationInfoQlfr", oSegment.get_DataElementValue(1, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA02_AuthorizationInfo", oSegment.get_DataElementValue(2, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA03_SecurityInfoQlfr", oSegment.get_DataElementValue(3, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA04_SecurityInfo", oSegment.get_DataElementValue(4, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA05_SenderIdQlfr", oSegment.get_DataElementValue(5, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA06_SenderId", oSegment.get_DataElementValue(6, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA07_ReceiverIdQlfr", oSegment.get_DataElementValue(7, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA08_ReceiverId", oSegment.get_DataElementValue(8, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA09_Date", oSegment.get_DataElementValue(9, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA10_Time", oSegment.get_DataElementValue(10, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA11_RepetitionSeparator", oSegment.get_DataElementValue(11, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA12_ControlVersionNumber", oSegment.get_DataElementValue(12, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA13_ControlNumber", oSegment.get_DataElementValue(13, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA14_AcknowledgmentRequested", oSegment.get_DataElementValue(14, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA15_UsageIndicator", oSegment.get_DataElementValue(15, 0));
                                oDaInterchange.InsertCommand.Parameters.AddWithValue("@ISA16_ComponentElementSeparator", oSegment.get_DataElementValue(16, 0));

                                // SQL Server returns scope_identity() as numeric, which SqlClient
                                // gives back as a boxed decimal. A boxed value can only be unboxed
                                // to its exact type, so the code unboxes to decimal first and then
                                // converts to int. Casting the object straight to int would throw
                                // InvalidCastException.
                                nInterchangeKey = (int)(decimal)oDaInterchange.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "GS")
                            {
                                #region INSERT INTO FUNCTIONALGROUP
                                // Each group row points at the interchange inserted most recently.
                                // A GS read before any ISA in a run would store whatever
                                // nInterchangeKey already holds: 0 on a new form, otherwise the
                                // previous run's last value.
                                sSqlString = "INSERT INTO [FunctionalGroupInbound] ( InterchangeKey, GS01_FunctionalIdfrCode, GS02_SendersCode, GS03_ReceiversCode, \r\n" +
                                                "                                    GS04_Date, GS05_Time, GS06_GroupControlNumber, GS07_ResponsibleAgencyCode, GS08_VersionReleaseCode)\r\n" +
                                                "                                    values \r\n" +
                                                "                                    (@InterchangeKey, @GS01_FunctionalIdfrCode, @GS02_SendersCode, @GS03_ReceiversCode, \r\n" +
                                                "                                    @GS04_Date, @GS05_Time, @GS06_GroupControlNumber, @GS07_ResponsibleAgencyCode, @GS08_VersionReleaseCode);\r\n" +
                                                "                                    SELECT scope_identity()";

                                // The InsertCommand slot of this adapter is overwritten for every
                                // GS, so only the most recent group insert is held after the call.
                                oDaFuncGroup.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@InterchangeKey", nInterchangeKey);
                                // GS elements 1 to 8 map one to one onto the GS columns. The
                                // group-count column is not part of this insert and is filled
                                // later by the GE update.
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS01_FunctionalIdfrCode", oSegment.get_DataElementValue(1, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS02_SendersCode", oSegment.get_DataElementValue(2, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS03_ReceiversCode", oSegment.get_DataElementValue(3, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS04_Date", oSegment.get_DataElementValue(4, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS05_Time", oSegment.get_DataElementValue(5, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS06_GroupControlNumber", oSegment.get_DataElementValue(6, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS07_ResponsibleAgencyCode", oSegment.get_DataElementValue(7, 0));
                                oDaFuncGroup.InsertCommand.Parameters.AddWithValue("@GS08_VersionReleaseCode", oSegment.get_DataElementValue(8, 0));

                                // The key is saved so the following ST can link its header row to
                                // this group and the closing GE can update this same row.
                                nFunctionalGroupKey = (int)(decimal)oDaFuncGroup.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "GE")
                            {
                                #region UPDATE FUNCTIONALGROUP
                                // GE01 is written onto the group row opened by the latest GS, and
                                // the WHERE clause on FunctionalGroupKey limits the update to that
                                // one row. The count is stored as read and is not checked against
                                // the number of ST segments loaded.
                                sSqlString = "UPDATE [FunctionalGroupInbound] SET GE01_NoOfTranSetsIncluded = @GE01_NoOfTranSetsIncluded \r\n" +
                                                "                                    where FunctionalGroupKey = @FunctionalGroupKey";

                                // This reuses the adapter's UpdateCommand slot. The new command
                                // replaces any earlier GE update, which has already run by this
                                // point.
                                oDaFuncGroup.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaFuncGroup.UpdateCommand.Parameters.AddWithValue("@GE01_NoOfTranSetsIncluded", oSegment.get_DataElementValue(1, 0));
                                oDaFuncGroup.UpdateCommand.Parameters.AddWithValue("@FunctionalGroupKey", nFunctionalGroupKey);

                                oDaFuncGroup.UpdateCommand.ExecuteNonQuery();
                                #endregion

                            }
                            else if (sSegID == "IEA")
                            {
                                #region UPDATE INTERCHANGE
                                // IEA closes the interchange by writing its group count onto the
                                // row whose key came from the latest ISA, mirroring what GE does
                                // for the group row.
                                sSqlString = "UPDATE [InterchangeInbound] SET IEA01_NoOfIncludedFuncGroups = @IEA01_NoOfIncludedFuncGroups \r\n" +
                                                "                                    where InterchangeKey = @InterchangeKey";

                                oDaInterchange.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInterchange.UpdateCommand.Parameters.AddWithValue("@IEA01_NoOfIncludedFuncGroups", oSegment.get_DataElementValue(1, 0));
                                oDaInterchange.UpdateCommand.Parameters.AddWithValue("@InterchangeKey", nInterchangeKey);

                                // ExecuteNonQuery returns the number of rows affected, and the
                                // code discards it. An update whose key matches no row completes
                                // without error.
                                oDaInterchange.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }

                    }
                    #endregion

                    #region Area 1
                    else if (nArea == 1)
                    {
                        // Area 1 is the transaction header. ST, which has no loop ID, inserts the
                        // header row. BHT and the 1000A and 1000B loops then fill in its remaining
                        // columns.
                        if (sSegLoopID == "")
                        {
                            // ST must come before BHT, 1000A and 1000B in the file. Each of those
                            // updates uses nHeaderkey, which only this insert sets.
                            if (sSegID == "ST")
                            {
                                #region INSERT INTO HEADER
                                // The header insert names twenty-five columns but supplies real
                                // values only for the group key and ST01 to ST03. Each of the
                                // other twenty-one columns starts as an empty string and is
                                // overwritten by the update of the segment that carries it. A
                                // column whose segment never appears in the file therefore keeps
                                // the empty string, not NULL.
                                sSqlString = "INSERT INTO [In_837X223_Header] ( FunctionalGroupKey, ST01_TranSetIdfrCode, ST02_TranSetControlNo, ST03_ImplementConventionRef, \r\n" +
                                    "                                BHT01_HierarchStructCode, BHT02_TranSetPurposeCode, BHT03_RefId, BHT04_Date, BHT05_Time, BHT06_TranTypeCode, \r\n" +
                                    "                                NM102_SubmitterTypeQlfr, NM103_SubmitterLastOrgName, NM104_SubmitterFirst, NM105_SubmitterMiddle, \r\n" +
                                    "                                NM108_SubmitterIdCodeQlfr, NM109_SubmitterIdCode, PER02_SubmitterContactName, PER0X_SubmitterPhoneNo, \r\n" +
                                    "                                PER0X_SubmitterPhoneExtNo, PER0X_SubmitterFaxNo, PER0X_SubmitterEmail, NM102_ReceiverTypeQlfr, \r\n" +
                                    "                                NM103_ReceiverLastOrgName, NM108_ReceiverIdCodeQlfr, NM109_ReceiverIdCode ) \r\n" +
                                    "                                values \r\n" +
                                    "                                (@FunctionalGroupKey, @ST01_TranSetIdfrCode, @ST02_TranSetControlNo, @ST03_ImplementConventionRef, \r\n" +
                                    "                                @BHT01_HierarchStructCode, @BHT02_TranSetPurposeCode, @BHT03_RefId, @BHT04_Date, @BHT05_Time, @BHT06_TranTypeCode, \r\n" +
                                    "                                @NM102_SubmitterTypeQlfr, @NM103_SubmitterLastOrgName, @NM104_SubmitterFirst, @NM105_SubmitterMiddle, \r\n" +
                                    "                                @NM108_SubmitterIdCodeQlfr, @NM109_SubmitterIdCode, @PER02_SubmitterContactName, @PER0X_SubmitterPhoneNo, \r\n" +
                                    "                                @PER0X_SubmitterPhoneExtNo, @PER0X_SubmitterFaxNo, @PER0X_SubmitterEmail, @NM102_ReceiverTypeQlfr, \r\n" +
                                    "                                @NM103_ReceiverLastOrgName, @NM108_ReceiverIdCodeQlfr, @NM109_ReceiverIdCode);\r\n" +
                                    "                                SELECT scope_identity()";

                                // One command is built per ST, so each transaction set in a group
                                // gets its own header row, each linked to the same
                                // nFunctionalGroupKey.
                                oDaHeader.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@FunctionalGroupKey", nFunctionalGroupKey);
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@ST01_TranSetIdfrCode", oSegment.get_DataElementValue(1, 0));
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@ST02_TranSetControlNo", oSegment.get_DataElementValue(2, 0));
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@ST03_ImplementConventionRef", oSegment.get_DataElementValue(3, 0));
                                // These literal empty strings only satisfy the column list. BHT,
                                // the 1000A NM1 and PER, and the 1000B NM1 replace them through
                                // updates keyed on the identity returned below.
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT01_HierarchStructCode", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT02_TranSetPurposeCode", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT03_RefId", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT04_Date", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT05_Time", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@BHT06_TranTypeCode", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM102_SubmitterTypeQlfr", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM103_SubmitterLastOrgName", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM104_SubmitterFirst", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM105_SubmitterMiddle", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM108_SubmitterIdCodeQlfr", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM109_SubmitterIdCode", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@PER02_SubmitterContactName", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@PER0X_SubmitterPhoneNo", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@PER0X_SubmitterPhoneExtNo", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@PER0X_SubmitterFaxNo", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@PER0X_SubmitterEmail", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM102_ReceiverTypeQlfr", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM103_ReceiverLastOrgName", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM108_ReceiverIdCodeQlfr", "");
                                oDaHeader.InsertCommand.Parameters.AddWithValue("@NM109_ReceiverIdCode", "");

                                // The key is stored so BHT and the 1000A and 1000B segments update
                                // this row, and so the 2000A insert can link its
                                // information-source row to it.
                                nHeaderkey = (int)(decimal)oDaHeader.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "BHT")
                            {
                                #region UPDATE BHT
                                // BHT fills the six BHT columns that the ST insert left empty,
                                // finding the row by header key. If BHT appeared twice, the second
                                // would overwrite the values written by the first.
                                sSqlString = "UPDATE [In_837X223_Header] SET BHT01_HierarchStructCode = @BHT01_HierarchStructCode, BHT02_TranSetPurposeCode = @BHT02_TranSetPurposeCode,\r\n" +
                                                "                                    BHT03_RefId = @BHT03_RefId, BHT04_Date = @BHT04_Date, BHT05_Time = @BHT05_Time, BHT06_TranTypeCode = @BHT06_TranTypeCode \r\n" +
                                                "                                    where Headerkey = @Headerkey";

                                // The update reads elements 1 to 6 of BHT, in the same order as
                                // the six SET targets.
                                oDaHeader.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT01_HierarchStructCode", oSegment.get_DataElementValue(1, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT02_TranSetPurposeCode", oSegment.get_DataElementValue(2, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT03_RefId", oSegment.get_DataElementValue(3, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT04_Date", oSegment.get_DataElementValue(4, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT05_Time", oSegment.get_DataElementValue(5, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@BHT06_TranTypeCode", oSegment.get_DataElementValue(6, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@Headerkey", nHeaderkey);

                                oDaHeader.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                        else if (sSegLoopID == "1000A")
                        {
                            // In loop 1000A, NM1 elements 2 to 5, 8 and 9 go to the submitter
                            // columns. Elements 6 and 7 are not read in this loop, although the
                            // subscriber and patient NM1 branches below do read element 7.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                sSqlString = "UPDATE [In_837X223_Header] SET NM102_SubmitterTypeQlfr = @NM102_SubmitterTypeQlfr, \r\n" +
                                                "                                NM103_SubmitterLastOrgName = @NM103_SubmitterLastOrgName, \r\n" +
                                                "                                NM104_SubmitterFirst = @NM104_SubmitterFirst, NM105_SubmitterMiddle = @NM105_SubmitterMiddle, \r\n" +
                                                "                                NM108_SubmitterIdCodeQlfr = @NM108_SubmitterIdCodeQlfr, NM109_SubmitterIdCode = @NM109_SubmitterIdCode\r\n" +
                                                "                                where Headerkey = @Headerkey";

                                // The command is built fresh each time, so running it again for a
                                // second 1000A NM1 would overwrite the submitter columns with the
                                // later segment's values.
                                oDaHeader.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM102_SubmitterTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM103_SubmitterLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM104_SubmitterFirst", oSegment.get_DataElementValue(4, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM105_SubmitterMiddle", oSegment.get_DataElementValue(5, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM108_SubmitterIdCodeQlfr", oSegment.get_DataElementValue(8, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM109_SubmitterIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@Headerkey", nHeaderkey);

                                oDaHeader.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "PER")
                            {
                                #region UPDATE PER
                                // For the submitter contact, element 2 is the contact name,
                                // followed by up to three qualifier/value pairs: elements 3 and 4,
                                // 5 and 6, and 7 and 8. Each qualifier decides which of the four
                                // contact columns receives the value after it.
                                sSqlString = "UPDATE [In_837X223_Header] SET PER02_SubmitterContactName = @PER02_SubmitterContactName, \r\n" +
                                                "                                PER0X_SubmitterPhoneNo = @PER0X_SubmitterPhoneNo, PER0X_SubmitterPhoneExtNo = @PER0X_SubmitterPhoneExtNo, \r\n" +
                                                "                                PER0X_SubmitterFaxNo = @PER0X_SubmitterFaxNo,  PER0X_SubmitterEmail = @PER0X_SubmitterEmail\r\n" +
                                                "                                where Headerkey = @Headerkey";

                                // The command object is created before the qualifiers are
                                // examined. Its parameters are added only once all four contact
                                // values have been settled.
                                oDaHeader.UpdateCommand = new SqlCommand(sSqlString, oConnection);


                                // Each value starts empty, so a contact column whose qualifier
                                // appears in none of the three pairs is written as an empty
                                // string.
                                string sPhone, sPhoneEx, sEmail, sFax;
                                sPhone = "";
                                sPhoneEx = "";
                                sEmail = "";
                                sFax = "";

                                #region EXTRACT EDIDOC
                                // The first pair is switched on TE, FX and EM only, so an EX in
                                // element 3 matches no case and its value is dropped. For example,
                                // PER*IC*CONTACT*TE*1112223333*EX*45 gives sPhone 1112223333 from
                                // element 4 and sPhoneEx 45 from element 6, and leaves sFax and
                                // sEmail empty.
                                sQual = oSegment.get_DataElementValue(3);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(4, 0);
                                        break;

                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(4, 0);
                                        break;

                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(4, 0);
                                        break;
                                }

                                // The second and third pairs also accept EX. Each case assigns
                                // rather than appends, and the pairs are read in order. So when
                                // two pairs carry the same qualifier, the later one wins: TE in
                                // both element 3 and element 7 stores the number from element 8.
                                sQual = oSegment.get_DataElementValue(5);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(6, 0);
                                        break;

                                    case "EX":
                                        sPhoneEx = oSegment.get_DataElementValue(6, 0);
                                        break;

                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(6, 0);
                                        break;

                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(6, 0);
                                        break;
                                }

                                // A qualifier value not listed in a switch leaves all four values
                                // unchanged, so that pair contributes nothing to the row.
                                sQual = oSegment.get_DataElementValue(7);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(8, 0);
                                        break;

                                    case "EX":
                                        sPhoneEx = oSegment.get_DataElementValue(8, 0);
                                        break;

                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(8, 0);
                                        break;

                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(8, 0);
                                        break;
                                }
                                #endregion

                                // Element 2 is read straight from the segment, and the four
                                // contact parameters take whatever the three switches left. Every
                                // PER update therefore rewrites all five contact columns together.
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@PER02_SubmitterContactName", oSegment.get_DataElementValue(2, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@PER0X_SubmitterPhoneNo", sPhone);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@PER0X_SubmitterPhoneExtNo", sPhoneEx);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@PER0X_SubmitterFaxNo", sFax);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@PER0X_SubmitterEmail", sEmail);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@Headerkey", nHeaderkey);

                                oDaHeader.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                        else if (sSegLoopID == "1000B")
                        {
                            // In loop 1000B, the receiver NM1 uses only elements 2, 3, 8 and 9,
                            // because the header has no receiver first-name or middle-name
                            // columns.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                sSqlString = "UPDATE [In_837X223_Header] SET NM102_ReceiverTypeQlfr = @NM102_ReceiverTypeQlfr, \r\n" +
                                                "                                NM103_ReceiverLastOrgName = @NM103_ReceiverLastOrgName, \r\n" +
                                                "                                NM108_ReceiverIdCodeQlfr = @NM108_ReceiverIdCodeQlfr, NM109_ReceiverIdCode = @NM109_ReceiverIdCode\r\n" +
                                                "                                where Headerkey = @Headerkey";

                                // The command is keyed on the same nHeaderkey as the submitter
                                // updates, so submitter and receiver both end up on one header
                                // row.
                                oDaHeader.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM102_ReceiverTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM103_ReceiverLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM108_ReceiverIdCodeQlfr", oSegment.get_DataElementValue(8, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@NM109_ReceiverIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaHeader.UpdateCommand.Parameters.AddWithValue("@Headerkey", nHeaderkey);

                                oDaHeader.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                    }
                    #endregion

                    #region Area 2
                    else if (nArea == 2)
                    {
                        // Area 2 holds the hierarchical detail. Each HL opens a row at its level:
                        // 2000A for the information source, 2000B for the subscriber and 2000C for
                        // the dependent. Segments in the same loop and in its 2010 name loops then
                        // update that row through the key the HL produced.
                        if (sSegLoopID == "2000A")
                        {
                            // Each 2000A HL inserts a new information-source row. A header with
                            // several 2000A loops gets several rows, and later segments update
                            // only the most recent one.
                            if (sSegID == "HL")
                            {
                                #region INSERT INTO INFOSOURCE
                                // Like the header, the information-source row is first inserted
                                // with the header key and forty-one empty strings. The
                                // billing-provider, pay-to-provider and pay-to-plan columns are
                                // each filled in later by their own segments.
                                sSqlString = "INSERT INTO [In_837X223_InfoSource] ( Headerkey, PRV03_BillingProviderIdCode, CUR02_CurrencyCode, \r\n" +
                                    "                                NM102_BillingProviderTypeQlfr, NM103_BillingProviderLastOrgName,\r\n" +
                                    "                                NM109_BillingProviderIdCode, N301_BillingProviderAddr1, N302_BillingProviderAddr2, \r\n" +
                                    "                                N401_BillingProviderCity, N402_BillingProviderState, N403_BillingProviderZip, N404_BillingProviderCountry, \r\n" +
                                    "                                N407_BillingProviderCountrySub, REF02_BillingProviderEmployerId, PER02_BillingProviderContactName, \r\n" +
                                    "                                PER0X_BillingProviderPhoneNo, PER0X_BillingProviderPhoneExtNo, PER0X_BillingProviderFaxNo, \r\n" +
                                    "                                PER0X_BillingProviderEmail, NM102_PayToProviderTypeQlfr,\r\n" +
                                    "                                N301_PayToProviderAddr1, N302_PayToProviderAddr2, N401_PayToProviderCity, N402_PayToProviderState, \r\n" +
                                    "                                N403_PayToProviderZip, N404_PayToProviderCountry, N407_PayToProviderCountrySub, NM102_PayToPlanTypeQlfr, \r\n" +
                                    "                                NM103_PayToPlanLastOrgName, NM108_PayToPlanIdCodeQlfr, NM109_PayToPlanIdCode, N301_PayToPlanAddr1, N302_PayToPlanAddr2, N401_PayToPlanCity, \r\n" +
                                    "                                N402_PayToPlanState, N403_PayToPlanZip, N404_PayToPlanCountry, N407_PayToPlanCountrySub, REF02_PayToPlanPayerId, \r\n" +
                                    "                                REF02_PayToPlanClaimOfficeNo, REF02_PayToPlanNAIC_Code, REF02_PayToPlanEmployerId ) \r\n" +
                                    "                                values \r\n" +
                                    "                                (@Headerkey, @PRV03_BillingProviderIdCode, @CUR02_CurrencyCode, \r\n" +
                                    "                                @NM102_BillingProviderTypeQlfr, @NM103_BillingProviderLastOrgName,\r\n" +
                                    "                                @NM109_BillingProviderIdCode, @N301_BillingProviderAddr1, @N302_BillingProviderAddr2, \r\n" +
                                    "                                @N401_BillingProviderCity, @N402_BillingProviderState, @N403_BillingProviderZip, @N404_BillingProviderCountry, \r\n" +
                                    "                                @N407_BillingProviderCountrySub, @REF02_BillingProviderEmployerId, @PER02_BillingProviderContactName, \r\n" +
                                    "                                @PER0X_BillingProviderPhoneNo, @PER0X_BillingProviderPhoneExtNo, @PER0X_BillingProviderFaxNo, \r\n" +
                                    "                                @PER0X_BillingProviderEmail, @NM102_PayToProviderTypeQlfr, \r\n" +
                                    "                                @N301_PayToProviderAddr1, @N302_PayToProviderAddr2, @N401_PayToProviderCity, @N402_PayToProviderState, \r\n" +
                                    "                                @N403_PayToProviderZip, @N404_PayToProviderCountry, @N407_PayToProviderCountrySub, @NM102_PayToPlanTypeQlfr, \r\n" +
                                    "                                @NM103_PayToPlanLastOrgName, @NM108_PayToPlanIdCodeQlfr, @NM109_PayToPlanIdCode, @N301_PayToPlanAddr1, @N302_PayToPlanAddr2, @N401_PayToPlanCity, \r\n" +
                                    "                                @N402_PayToPlanState, @N403_PayToPlanZip, @N404_PayToPlanCountry, @N407_PayToPlanCountrySub, @REF02_PayToPlanPayerId, \r\n" +
                                    "                                @REF02_PayToPlanClaimOfficeNo, @REF02_PayToPlanNAIC_Code, @REF02_PayToPlanEmployerId);\r\n" +
                                    "                                SELECT scope_identity()";

                                // The foreign key comes from the most recent ST, so this row
                                // belongs to whichever transaction set is currently open.
                                oDaInfoSource.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@Headerkey", nHeaderkey);
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PRV03_BillingProviderIdCode", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@CUR02_CurrencyCode", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM102_BillingProviderTypeQlfr", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM103_BillingProviderLastOrgName", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM109_BillingProviderIdCode", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N301_BillingProviderAddr1", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N302_BillingProviderAddr2", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N401_BillingProviderCity", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N402_BillingProviderState", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N403_BillingProviderZip", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N404_BillingProviderCountry", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N407_BillingProviderCountrySub", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@REF02_BillingProviderEmployerId", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PER02_BillingProviderContactName", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PER0X_BillingProviderPhoneNo", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PER0X_BillingProviderPhoneExtNo", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PER0X_BillingProviderFaxNo", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@PER0X_BillingProviderEmail", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM102_PayToProviderTypeQlfr", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N301_PayToProviderAddr1", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N302_PayToProviderAddr2", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N401_PayToProviderCity", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N402_PayToProviderState", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N403_PayToProviderZip", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N404_PayToProviderCountry", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N407_PayToProviderCountrySub", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM102_PayToPlanTypeQlfr", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM103_PayToPlanLastOrgName", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM108_PayToPlanIdCodeQlfr", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@NM109_PayToPlanIdCode", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N301_PayToPlanAddr1", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N302_PayToPlanAddr2", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N401_PayToPlanCity", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N402_PayToPlanState", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N403_PayToPlanZip", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N404_PayToPlanCountry", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@N407_PayToPlanCountrySub", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@REF02_PayToPlanPayerId", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@REF02_PayToPlanClaimOfficeNo", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@REF02_PayToPlanNAIC_Code", "");
                                oDaInfoSource.InsertCommand.Parameters.AddWithValue("@REF02_PayToPlanEmployerId", "");

                                // The key is kept as the target of every update in loops 2000A,
                                // 2010AA, 2010AB and 2010AC, and as the foreign key given to each
                                // subscriber row inserted after it.
                                nInfoSourcekey = (int)(decimal)oDaInfoSource.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "PRV")
                            {
                                #region UPDATE PRV
                                // PRV element 3 is the only PRV element stored. Elements 1 and 2
                                // are not read.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET PRV03_BillingProviderIdCode = @PRV03_BillingProviderIdCode\r\n" +
                                    "                        where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PRV03_BillingProviderIdCode", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "CUR")
                            {
                                #region UPDATE CUR
                                // CUR element 2 is the only CUR element stored.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET CUR02_CurrencyCode = @CUR02_CurrencyCode\r\n" +
                                    "                        where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@CUR02_CurrencyCode", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                        else if (sSegLoopID == "2010AA")
                        {
                            // Loop 2010AA fills the billing-provider columns of the current
                            // information-source row. There is no separate billing-provider table.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                // The billing-provider NM1 stores elements 2, 3 and 9. Element 8
                                // is not kept in this loop, whereas the pay-to-plan NM1 in 2010AC
                                // does keep it.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET NM102_BillingProviderTypeQlfr = @NM102_BillingProviderTypeQlfr, \r\n" +
                                    "                        NM103_BillingProviderLastOrgName = @NM103_BillingProviderLastOrgName,\r\n" +
                                    "                        NM109_BillingProviderIdCode = @NM109_BillingProviderIdCode\r\n" +
                                    "                        where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM102_BillingProviderTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM103_BillingProviderLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM109_BillingProviderIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                // N3 stores its two address lines. The same two-element pattern
                                // repeats in 2010AB, 2010AC, 2010BA, 2010BB and 2010CA; only the
                                // target columns and the key change.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N301_BillingProviderAddr1 = @N301_BillingProviderAddr1, \r\n" +
                                    "                        N302_BillingProviderAddr2 = @N302_BillingProviderAddr2\r\n" +
                                    "                        where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N301_BillingProviderAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N302_BillingProviderAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                // N4 stores elements 1 to 4 and element 7. Elements 5 and 6 are
                                // not read, and every N4 branch below uses the same choice of
                                // elements.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N401_BillingProviderCity = @N401_BillingProviderCity, \r\n" +
                                    "                        N402_BillingProviderState = @N402_BillingProviderState, N403_BillingProviderZip = @N403_BillingProviderZip, \r\n" +
                                    "                        N404_BillingProviderCountry = @N404_BillingProviderCountry, N407_BillingProviderCountrySub = @N407_BillingProviderCountrySub\r\n" +
                                    "                        where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N401_BillingProviderCity", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N402_BillingProviderState", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N403_BillingProviderZip", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N404_BillingProviderCountry", oSegment.get_DataElementValue(4, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N407_BillingProviderCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "REF")
                            {
                                #region UPDATE EIN REF
                                // In this loop only a REF qualified EI updates the
                                // billing-provider row. A REF with any other qualifier is read and
                                // ignored.
                                sQual = oSegment.get_DataElementValue(1);
                                if (sQual == "EI")
                                {
                                    sSqlString = "UPDATE [In_837X223_InfoSource] SET REF02_BillingProviderEmployerId = @REF02_BillingProviderEmployerId \r\n" +
                                    "                                where InfoSourcekey = @InfoSourcekey";

                                    // This command exists only when the qualifier matches. For
                                    // other REF segments the UpdateCommand slot keeps whichever
                                    // command an earlier segment left there, and it is not run
                                    // again.
                                    oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@REF02_BillingProviderEmployerId", oSegment.get_DataElementValue(2, 0));
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                    oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                }
                                #endregion
                            }
                            else if (sSegID == "PER")
                            {
                                #region UPDATE PER
                                // The billing-provider PER uses the same three-pair extraction as
                                // the submitter PER in loop 1000A, with the same rules: the first
                                // pair ignores EX, later pairs overwrite earlier ones with the
                                // same qualifier, and unmatched qualifiers leave the values empty.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET PER02_BillingProviderContactName = @PER02_BillingProviderContactName, \r\n" +
                                                "                            PER0X_BillingProviderPhoneNo = @PER0X_BillingProviderPhoneNo,\r\n" +
                                                "                            PER0X_BillingProviderPhoneExtNo = @PER0X_BillingProviderPhoneExtNo, \r\n" +
                                                "                            PER0X_BillingProviderFaxNo = @PER0X_BillingProviderFaxNo, \r\n" +
                                                "                            PER0X_BillingProviderEmail = @PER0X_BillingProviderEmail\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                // These locals are declared inside this branch, so they start
                                // empty again for every PER segment.
                                string sPhone, sPhoneEx, sEmail, sFax;
                                sPhone = "";
                                sPhoneEx = "";
                                sEmail = "";
                                sFax = "";

                                #region EXTRACT EDIDOC
                                sQual = oSegment.get_DataElementValue(3);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(4, 0);
                                        break;
                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(4, 0);
                                        break;
                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(4, 0);
                                        break;
                                }

                                // For example, PER*IC*CONTACT*EM*ADDR*FX*999 stores ADDR as the
                                // email from element 4 and 999 as the fax from element 6, and
                                // leaves the phone and extension empty.
                                sQual = oSegment.get_DataElementValue(5);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(6, 0);
                                        break;
                                    case "EX":
                                        sPhoneEx = oSegment.get_DataElementValue(6, 0);
                                        break;
                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(6, 0);
                                        break;
                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(6, 0);
                                        break;
                                }

                                sQual = oSegment.get_DataElementValue(7);
                                switch (sQual)
                                {
                                    case "TE":
                                        sPhone = oSegment.get_DataElementValue(8, 0);
                                        break;
                                    case "EX":
                                        sPhoneEx = oSegment.get_DataElementValue(8, 0);
                                        break;
                                    case "FX":
                                        sFax = oSegment.get_DataElementValue(8, 0);
                                        break;
                                    case "EM":
                                        sEmail = oSegment.get_DataElementValue(8, 0);
                                        break;
                                }
                                #endregion

                                // Here the command is created after extraction, whereas the header
                                // PER branch creates it before. The order makes no difference,
                                // because in both branches the parameters are added only after all
                                // four values are known.
                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PER02_BillingProviderContactName", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PER0X_BillingProviderPhoneNo", sPhone);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PER0X_BillingProviderPhoneExtNo", sPhoneEx);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PER0X_BillingProviderFaxNo", sFax);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@PER0X_BillingProviderEmail", sEmail);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                        else if (sSegLoopID == "2010AB")
                        {
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                // The pay-to-provider NM1 keeps only the type qualifier from
                                // element 2, because the row has no pay-to-provider name or ID
                                // columns.
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET NM102_PayToProviderTypeQlfr = @NM102_PayToProviderTypeQlfr\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM102_PayToProviderTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N301_PayToProviderAddr1 = @N301_PayToProviderAddr1, \r\n" +
                                                "                            N302_PayToProviderAddr2 = @N302_PayToProviderAddr2\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                // The N3 handling is the same as in 2010AA, except that it targets
                                // the pay-to-provider address columns.
                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N301_PayToProviderAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N302_PayToProviderAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N401_PayToProviderCity = @N401_PayToProviderCity, \r\n" +
                                                "                            N402_PayToProviderState = @N402_PayToProviderState, N403_PayToProviderZip = @N403_PayToProviderZip, \r\n" +
                                                "                            N404_PayToProviderCountry = @N404_PayToProviderCountry, \r\n" +
                                                "                            N407_PayToProviderCountrySub = @N407_PayToProviderCountrySub\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                // Elements 1 to 4 and 7 go to the pay-to-provider city, state,
                                // zip, country and country-subdivision columns.
                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N401_PayToProviderCity", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N402_PayToProviderState", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N403_PayToProviderZip", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N404_PayToProviderCountry", oSegment.get_DataElementValue(4, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N407_PayToProviderCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion

                            }

                        }
                        else if (sSegLoopID == "2010AC")
                        {
                            // Loop 2010AC fills the pay-to-plan columns of the same row. Its NM1
                            // stores elements 2, 3, 8 and 9.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET NM102_PayToPlanTypeQlfr = @NM102_PayToPlanTypeQlfr, \r\n" +
                                                "                            NM103_PayToPlanLastOrgName = @NM103_PayToPlanLastOrgName, \r\n" +
                                                "                            NM108_PayToPlanIdCodeQlfr = @NM108_PayToPlanIdCodeQlfr, NM109_PayToPlanIdCode = @NM109_PayToPlanIdCode\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM102_PayToPlanTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM103_PayToPlanLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM108_PayToPlanIdCodeQlfr", oSegment.get_DataElementValue(8, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@NM109_PayToPlanIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N301_PayToPlanAddr1 = @N301_PayToPlanAddr1, N302_PayToPlanAddr2 = @N302_PayToPlanAddr2\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                // The N3 handling is the same as in the earlier loops, this time
                                // writing the pay-to-plan address lines.
                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N301_PayToPlanAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N302_PayToPlanAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                sSqlString = "UPDATE [In_837X223_InfoSource] SET N401_PayToPlanCity = @N401_PayToPlanCity, N402_PayToPlanState = @N402_PayToPlanState,\r\n" +
                                                "                            N403_PayToPlanZip = @N403_PayToPlanZip, N404_PayToPlanCountry = @N404_PayToPlanCountry, \r\n" +
                                                "                            N407_PayToPlanCountrySub = @N407_PayToPlanCountrySub\r\n" +
                                                "                            where InfoSourcekey = @InfoSourcekey";

                                // The N4 handling reads the same five elements as the other N4
                                // branches and writes them to the pay-to-plan columns.
                                oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N401_PayToPlanCity", oSegment.get_DataElementValue(1, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N402_PayToPlanState", oSegment.get_DataElementValue(2, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N403_PayToPlanZip", oSegment.get_DataElementValue(3, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N404_PayToPlanCountry", oSegment.get_DataElementValue(4, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@N407_PayToPlanCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "REF")
                            {
                                // In the pay-to-plan loop, a REF chooses its column by element 1:
                                // 2U, FY, NF and EI each write element 2 to a different column,
                                // and any other qualifier is skipped. If two REF segments carry
                                // the same qualifier, the later value remains.
                                sQual = oSegment.get_DataElementValue(1);
                                if (sQual == "2U")
                                {
                                    #region PAYER ID
                                    // These single-column updates leave every other column on the
                                    // row untouched, so the order of REF segments within the loop
                                    // does not matter, apart from repeats of the same qualifier.
                                    sSqlString = "UPDATE [In_837X223_InfoSource] SET REF02_PayToPlanPayerId = @REF02_PayToPlanPayerId where InfoSourcekey = @InfoSourcekey";

                                    oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@REF02_PayToPlanPayerId", oSegment.get_DataElementValue(2, 0));
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                    oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "FY")
                                {
                                    #region CLAIM OFFICE NO
                                    sSqlString = "UPDATE [In_837X223_InfoSource] SET REF02_PayToPlanClaimOfficeNo = @REF02_PayToPlanClaimOfficeNo where InfoSourcekey = @InfoSourcekey";

                                    oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@REF02_PayToPlanClaimOfficeNo", oSegment.get_DataElementValue(2, 0));
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                    oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "NF")
                                {
                                    #region NAIC
                                    sSqlString = "UPDATE [In_837X223_InfoSource] SET REF02_PayToPlanNAIC_Code = @REF02_PayToPlanNAIC_Code where InfoSourcekey = @InfoSourcekey";

                                    oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@REF02_PayToPlanNAIC_Code", oSegment.get_DataElementValue(2, 0));
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                    oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "EI")
                                {
                                    #region EIN
                                    sSqlString = "UPDATE [In_837X223_InfoSource] SET REF02_PayToPlanEmployerId = @REF02_PayToPlanEmployerId where InfoSourcekey = @InfoSourcekey";

                                    oDaInfoSource.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@REF02_PayToPlanEmployerId", oSegment.get_DataElementValue(2, 0));
                                    oDaInfoSource.UpdateCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);

                                    oDaInfoSource.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                            }
                        }

                        else if (sSegLoopID == "2000B")
                        {
                            // Loop 2000B starts a subscriber. Its HL inserts the row, and its SBR
                            // fills the SBR columns.
                            if (sSegID == "HL")
                            {
                                #region INSERT INTO SUBSCRIBER
                                // This reset runs before a new subscriber is inserted. Any PAT or
                                // 2010CA update read before this subscriber's own 2000C HL then
                                // uses key 0 instead of a dependent key left over from the
                                // previous subscriber.
                                nDependentkey = 0;
                                // The subscriber row is inserted with the information-source key
                                // and forty empty strings. These cover the SBR, subscriber name,
                                // address, demographic and REF columns, and the payer name,
                                // address and REF columns, all filled in later by loops 2000B,
                                // 2010BA and 2010BB.
                                sSqlString = "INSERT INTO [In_837X223_Subscriber] (InfoSourcekey, SBR01_PayerResponsibilitySeqNoCode, \r\n" +
                                    "                            SBR02_IndividualRelationshipCode, SBR03_SubscriberGroup_PolicyNo, SBR04_SubscriberGroupName, \r\n" +
                                    "                            SBR09_ClaimFilingIndicatorCode, NM102_SubscriberTypeQlfr, NM103_SubscriberLastOrgName, NM104_SubscriberFirst, \r\n" +
                                    "                            NM105_SubscriberMiddle, NM107_SubscriberSuffix, NM108_SubscriberIdCodeQlfr, NM109_SubscriberIdCode, \r\n" +
                                    "                            N301_SubscriberAddr1, N302_SubscriberAddr2, N401_SubscriberCity, N402_SubscriberState, N403_SubscriberZip, \r\n" +
                                    "                            N404_SubscriberCountry, N407_SubscriberCountrySub, DMG02_SubscriberBirthDate, DMG03_SubscriberGenderCode, \r\n" +
                                    "                            REF02_SubscriberSSN, REF02_PropertyCasualtyClaimNo, NM102_PayerTypeQlfr, NM103_PayerLastOrgame, \r\n" +
                                    "                            NM108_PayerIdCodeQlfr, NM109_PayerIdCode,\r\n" +
                                    "                            N301_PayerAddr1, N302_PayerAddr2, N401_PayerCity, N402_PayerState, N403_PayerZip, N404_PayerCountry, \r\n" +
                                    "                            N407_PayerCountrySub, REF02_PayerId, REF02_EmployerId, REF02_ClaimOfficeNo, REF02_NAIC_Code, \r\n" +
                                    "                            REF02_ProviderCommercialNo, REF02_LocationNo ) \r\n" +
                                    "                            values \r\n" +
                                    "                            (@InfoSourcekey, @SBR01_PayerResponsibilitySeqNoCode, \r\n" +
                                    "                            @SBR02_IndividualRelationshipCode, @SBR03_SubscriberGroup_PolicyNo, @SBR04_SubscriberGroupName, \r\n" +
                                    "                            @SBR09_ClaimFilingIndicatorCode,@NM102_SubscriberTypeQlfr, @NM103_SubscriberLastOrgName, @NM104_SubscriberFirst, \r\n" +
                                    "                            @NM105_SubscriberMiddle, @NM107_SubscriberSuffix, @NM108_SubscriberIdCodeQlfr, @NM109_SubscriberIdCode, \r\n" +
                                    "                            @N301_SubscriberAddr1, @N302_SubscriberAddr2, @N401_SubscriberCity, @N402_SubscriberState, @N403_SubscriberZip, \r\n" +
                                    "                            @N404_SubscriberCountry, @N407_SubscriberCountrySub, @DMG02_SubscriberBirthDate, @DMG03_SubscriberGenderCode, \r\n" +
                                    "                            @REF02_SubscriberSSN, @REF02_PropertyCasualtyClaimNo, @NM102_PayerTypeQlfr, @NM103_PayerLastOrgame, \r\n" +
                                    "                            @NM108_PayerIdCodeQlfr, @NM109_PayerIdCode,\r\n" +
                                    "                            @N301_PayerAddr1, @N302_PayerAddr2, @N401_PayerCity, @N402_PayerState, @N403_PayerZip, @N404_PayerCountry, \r\n" +
                                    "                            @N407_PayerCountrySub, @REF02_PayerId, @REF02_EmployerId, @REF02_ClaimOfficeNo, @REF02_NAIC_Code, \r\n" +
                                    "                            @REF02_ProviderCommercialNo, @REF02_LocationNo);\r\n" +
                                    "                            SELECT scope_identity()";

                                // The foreign key is the most recent nInfoSourcekey, so every
                                // subscriber links to the information source opened by the nearest
                                // preceding 2000A HL.
                                oDaSubscriber.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@InfoSourcekey", nInfoSourcekey);
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@SBR01_PayerResponsibilitySeqNoCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@SBR02_IndividualRelationshipCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@SBR03_SubscriberGroup_PolicyNo", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@SBR04_SubscriberGroupName", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@SBR09_ClaimFilingIndicatorCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM102_SubscriberTypeQlfr", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM103_SubscriberLastOrgName", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM104_SubscriberFirst", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM105_SubscriberMiddle", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM107_SubscriberSuffix", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM108_SubscriberIdCodeQlfr", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM109_SubscriberIdCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N301_SubscriberAddr1", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N302_SubscriberAddr2", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N401_SubscriberCity", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N402_SubscriberState", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N403_SubscriberZip", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N404_SubscriberCountry", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N407_SubscriberCountrySub", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@DMG02_SubscriberBirthDate", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@DMG03_SubscriberGenderCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_SubscriberSSN", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_PropertyCasualtyClaimNo", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM102_PayerTypeQlfr", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM103_PayerLastOrgame", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM108_PayerIdCodeQlfr", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@NM109_PayerIdCode", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N301_PayerAddr1", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N302_PayerAddr2", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N401_PayerCity", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N402_PayerState", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N403_PayerZip", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N404_PayerCountry", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@N407_PayerCountrySub", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_PayerId", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_EmployerId", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_ClaimOfficeNo", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_NAIC_Code", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_ProviderCommercialNo", "");
                                oDaSubscriber.InsertCommand.Parameters.AddWithValue("@REF02_LocationNo", "");

                                // The key is kept as the target of every update in 2000B, 2010BA
                                // and 2010BB, and as the foreign key for each dependent row
                                // inserted after it.
                                nSubscriberkey = (int)(decimal)oDaSubscriber.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "SBR")
                            {
                                #region UPDATE SBR
                                // SBR stores elements 1 to 4 and element 9. Elements 5 to 8 are
                                // not stored.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET SBR01_PayerResponsibilitySeqNoCode = @SBR01_PayerResponsibilitySeqNoCode, \r\n" +
                                                "                            SBR02_IndividualRelationshipCode = @SBR02_IndividualRelationshipCode, SBR03_SubscriberGroup_PolicyNo = @SBR03_SubscriberGroup_PolicyNo, \r\n" +
                                                "                            SBR04_SubscriberGroupName = @SBR04_SubscriberGroupName, SBR09_ClaimFilingIndicatorCode = @SBR09_ClaimFilingIndicatorCode\r\n" +
                                                "                            where Subscriberkey = @Subscriberkey";

                                // The SBR update is keyed by the subscriber key just set by the
                                // HL, so SBR must follow its own 2000B HL in the file.
                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@SBR01_PayerResponsibilitySeqNoCode", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@SBR02_IndividualRelationshipCode", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@SBR03_SubscriberGroup_PolicyNo", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@SBR04_SubscriberGroupName", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@SBR09_ClaimFilingIndicatorCode", oSegment.get_DataElementValue(9, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion

                            }

                        }

                        else if (sSegLoopID == "2010BA")
                        {
                            // Loop 2010BA holds the subscriber's own name, address, demographics
                            // and identifiers, all written onto the subscriber row.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                // The subscriber NM1 reads elements 2 to 5 and 7 to 9, skipping
                                // element 6. Unlike the submitter NM1, it includes the suffix from
                                // element 7.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET NM102_SubscriberTypeQlfr = @NM102_SubscriberTypeQlfr, \r\n" +
                                                "                                NM103_SubscriberLastOrgName = @NM103_SubscriberLastOrgName,\r\n" +
                                                "                                NM104_SubscriberFirst = @NM104_SubscriberFirst, NM105_SubscriberMiddle = @NM105_SubscriberMiddle, \r\n" +
                                                "                                NM107_SubscriberSuffix = @NM107_SubscriberSuffix, NM108_SubscriberIdCodeQlfr = @NM108_SubscriberIdCodeQlfr,\r\n" +
                                                "                                NM109_SubscriberIdCode = @NM109_SubscriberIdCode\r\n" +
                                                "                                where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM102_SubscriberTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM103_SubscriberLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM104_SubscriberFirst", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM105_SubscriberMiddle", oSegment.get_DataElementValue(5, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM107_SubscriberSuffix", oSegment.get_DataElementValue(7, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM108_SubscriberIdCodeQlfr", oSegment.get_DataElementValue(8, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM109_SubscriberIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET N301_SubscriberAddr1 = @N301_SubscriberAddr1, N302_SubscriberAddr2 = @N302_SubscriberAddr2\r\n" +
                                                "                                where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N301_SubscriberAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N302_SubscriberAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                // The N4 handling is the same as elsewhere: city, state, zip,
                                // country and country subdivision come from elements 1 to 4 and 7.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET N401_SubscriberCity = @N401_SubscriberCity, N402_SubscriberState = @N402_SubscriberState,\r\n" +
                                                "                                N403_SubscriberZip = @N403_SubscriberZip, N404_SubscriberCountry = @N404_SubscriberCountry, \r\n" +
                                                "                                N407_SubscriberCountrySub = @N407_SubscriberCountrySub\r\n" +
                                                "                                where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N401_SubscriberCity", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N402_SubscriberState", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N403_SubscriberZip", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N404_SubscriberCountry", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N407_SubscriberCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "DMG")
                            {
                                #region UPDATE DMG
                                // DMG stores elements 2 and 3 only. Element 1 is not read.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET DMG02_SubscriberBirthDate = @DMG02_SubscriberBirthDate, \r\n" +
                                                "                                DMG03_SubscriberGenderCode = @DMG03_SubscriberGenderCode\r\n" +
                                                "                                where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@DMG02_SubscriberBirthDate", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@DMG03_SubscriberGenderCode", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "REF")
                            {
                                // For a subscriber REF, SY writes element 2 to the SSN column and
                                // Y4 writes it to the property-casualty claim column. Other
                                // qualifiers are ignored.
                                sQual = oSegment.get_DataElementValue(1);
                                if (sQual == "SY")
                                {
                                    #region SSN
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_SubscriberSSN = @REF02_SubscriberSSN \r\n" +
                                        "                                    where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_SubscriberSSN", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "Y4")
                                {
                                    #region CS CLAIM
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_PropertyCasualtyClaimNo = @REF02_PropertyCasualtyClaimNo \r\n" +
                                        "                                    where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_PropertyCasualtyClaimNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                            }
                        }

                        else if (sSegLoopID == "2010BB")
                        {
                            // The payer loop has no row of its own, so its NM1, N3, N4 and REF all
                            // update payer columns on the current subscriber row, keyed by
                            // nSubscriberkey.
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                // The payer NM1 stores elements 2, 3, 8 and 9. The NM103 column
                                // and parameter names are used exactly as the table declares them.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET NM102_PayerTypeQlfr = @NM102_PayerTypeQlfr, \r\n" +
                                                "                                    NM103_PayerLastOrgame = @NM103_PayerLastOrgame,\r\n" +
                                                "                                    NM108_PayerIdCodeQlfr = @NM108_PayerIdCodeQlfr, NM109_PayerIdCode = @NM109_PayerIdCode\r\n" +
                                                "                                    where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM102_PayerTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM103_PayerLastOrgame", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM108_PayerIdCodeQlfr", oSegment.get_DataElementValue(8, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM109_PayerIdCode", oSegment.get_DataElementValue(9, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET N301_PayerAddr1 = @N301_PayerAddr1, N302_PayerAddr2 = @N302_PayerAddr2\r\n" +
                                                "                                    where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N301_PayerAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N302_PayerAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                // This mirrors the other N4 branches, writing the payer's city,
                                // state, zip, country and country subdivision.
                                sSqlString = "UPDATE [In_837X223_Subscriber] SET N401_PayerCity = @N401_PayerCity, N402_PayerState = @N402_PayerState, \r\n" +
                                                "                                    N403_PayerZip = @N403_PayerZip, N404_PayerCountry = @N404_PayerCountry, N407_PayerCountrySub = @N407_PayerCountrySub\r\n" +
                                                "                                    where Subscriberkey = @Subscriberkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N401_PayerCity", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N402_PayerState", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N403_PayerZip", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N404_PayerCountry", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N407_PayerCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "REF")
                            {
                                // A payer REF can carry one of six qualifiers: 2U, EI, FY, NF, G2
                                // and LU. Each writes element 2 to its own column, and any other
                                // qualifier changes nothing. A repeated qualifier overwrites the
                                // earlier value.
                                sQual = oSegment.get_DataElementValue(1);
                                if (sQual == "2U")
                                {
                                    #region PAYER ID
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_PayerId = @REF02_PayerId where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_PayerId", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                                else if (sQual == "EI")
                                {
                                    #region EIN
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_EmployerId = @REF02_EmployerId where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_EmployerId", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                                else if (sQual == "FY")
                                {
                                    #region CLAIM OFFICE NO
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_ClaimOfficeNo = @REF02_ClaimOfficeNo where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_ClaimOfficeNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "NF")
                                {
                                    #region NAIC
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_NAIC_Code = @REF02_NAIC_Code where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_NAIC_Code", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "G2")
                                {
                                    #region COMMERCIAL NO
                                    // G2 and LU exist only in this payer branch. Neither the
                                    // pay-to-plan REF nor the subscriber REF branches handle them.
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_ProviderCommercialNo = @REF02_ProviderCommercialNo where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_ProviderCommercialNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                                else if (sQual == "LU")
                                {
                                    #region LOCATION NO
                                    sSqlString = "UPDATE [In_837X223_Subscriber] SET REF02_LocationNo = @REF02_LocationNo where Subscriberkey = @Subscriberkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_LocationNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                            }
                        }

                        else if (sSegLoopID == "2000C")
                        {
                            // A dependent HL inserts a row linked to the current subscriber. A
                            // subscriber with no 2000C loop produces no dependent row at all.
                            if (sSegID == "HL")
                            {
                                #region INSERT INTO PATIENT
                                // The insert names nineteen columns: the subscriber key plus
                                // eighteen empty strings. These cover PAT, the patient's name,
                                // address and demographics, and the three REF columns, which PAT
                                // and loop 2010CA fill in afterwards.
                                sSqlString = "INSERT INTO [In_837X223_Dependent] (Subscriberkey, PAT01_IndividualRelationshipCode, \r\n" +
                                                "                                NM102_PatientTypeQlfr, NM103_PatientLastOrgName, \r\n" +
                                                "                                NM104_PatientFirst, NM105_PatientMiddle, NM107_PatientSuffix, \r\n" +
                                                "                                N301_PatientAddr1, N302_PatientAddr2, N401_PatientCity, N402_PatientState, N403_PatientZip, \r\n" +
                                                "                                N404_PatientCountry, N407_PatientCountrySub, DMG02_PatientBirthDate, DMG03_PatientGenderCode, \r\n" +
                                                "                                REF02_PropertyCasualtyClaimNo, REF02_PatientSSN, REF02_MemberIdNo)\r\n" +
                                                "                                values \r\n" +
                                                "                                (@Subscriberkey, @PAT01_IndividualRelationshipCode, \r\n" +
                                                "                                @NM102_PatientTypeQlfr, @NM103_PatientLastOrgName, \r\n" +
                                                "                                @NM104_PatientFirst, @NM105_PatientMiddle, @NM107_PatientSuffix, \r\n" +
                                                "                                @N301_PatientAddr1, @N302_PatientAddr2, @N401_PatientCity, @N402_PatientState, @N403_PatientZip, \r\n" +
                                                "                                @N404_PatientCountry, @N407_PatientCountrySub, @DMG02_PatientBirthDate, @DMG03_PatientGenderCode, \r\n" +
                                                "                                @REF02_PropertyCasualtyClaimNo, @REF02_PatientSSN, @REF02_MemberIdNo);\r\n" +
                                                "                                SELECT scope_identity()";

                                oDaDependent.InsertCommand = new SqlCommand(sSqlString, oConnection);
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@Subscriberkey", nSubscriberkey);
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@PAT01_IndividualRelationshipCode", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@NM102_PatientTypeQlfr", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@NM103_PatientLastOrgName", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@NM104_PatientFirst", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@NM105_PatientMiddle", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@NM107_PatientSuffix", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N301_PatientAddr1", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N302_PatientAddr2", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N401_PatientCity", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N402_PatientState", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N403_PatientZip", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N404_PatientCountry", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@N407_PatientCountrySub", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@DMG02_PatientBirthDate", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@DMG03_PatientGenderCode", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@REF02_PropertyCasualtyClaimNo", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@REF02_PatientSSN", "");
                                oDaDependent.InsertCommand.Parameters.AddWithValue("@REF02_MemberIdNo", "");

                                // The key is used by PAT and every 2010CA update. It stays in
                                // effect until the next 2000C HL, or until the reset at the next
                                // subscriber HL.
                                nDependentkey = (int)(decimal)oDaDependent.InsertCommand.ExecuteScalar();
                                #endregion
                            }
                            else if (sSegID == "PAT")
                            {
                                #region UPDATE PATIENT
                                // PAT element 1 is the only PAT element stored.
                                sSqlString = "UPDATE [In_837X223_Dependent] SET PAT01_IndividualRelationshipCode = @PAT01_IndividualRelationshipCode\r\n" +
                                                "                                where Dependentkey = @Dependentkey";

                                // The update goes through the subscriber adapter's UpdateCommand
                                // slot, but its SQL targets the dependent table by Dependentkey.
                                // The adapter only holds the command object.
                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@PAT01_IndividualRelationshipCode", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                        }
                        else if (sSegLoopID == "2010CA")
                        {
                            if (sSegID == "NM1")
                            {
                                #region UPDATE NM1
                                // The patient NM1 stores elements 2 to 5 and 7. The dependent
                                // table has no patient ID columns, so elements 8 and 9 are not
                                // read.
                                sSqlString = "UPDATE [In_837X223_Dependent] SET NM102_PatientTypeQlfr = @NM102_PatientTypeQlfr, \r\n" +
                                                "                                NM103_PatientLastOrgName = @NM103_PatientLastOrgName, NM104_PatientFirst = @NM104_PatientFirst, \r\n" +
                                                "                                NM105_PatientMiddle = @NM105_PatientMiddle, NM107_PatientSuffix = @NM107_PatientSuffix\r\n" +
                                                "                                where Dependentkey = @Dependentkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM102_PatientTypeQlfr", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM103_PatientLastOrgName", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM104_PatientFirst", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM105_PatientMiddle", oSegment.get_DataElementValue(5, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@NM107_PatientSuffix", oSegment.get_DataElementValue(7, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N3")
                            {
                                #region UPDATE N3
                                sSqlString = "UPDATE [In_837X223_Dependent] SET N301_PatientAddr1 = @N301_PatientAddr1, N302_PatientAddr2 = @N302_PatientAddr2\r\n" +
                                                "                                where Dependentkey = @Dependentkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N301_PatientAddr1", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N302_PatientAddr2", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "N4")
                            {
                                #region UPDATE N4
                                // The N4 handling reads the same five elements as the other N4
                                // branches, writing them to the patient address columns of the
                                // current dependent row.
                                sSqlString = "UPDATE [In_837X223_Dependent] SET N401_PatientCity = @N401_PatientCity, N402_PatientState = @N402_PatientState, \r\n" +
                                                "                                N403_PatientZip = @N403_PatientZip, N404_PatientCountry = @N404_PatientCountry, \r\n" +
                                                "                                N407_PatientCountrySub = @N407_PatientCountrySub \r\n" +
                                                "                                where Dependentkey = @Dependentkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N401_PatientCity", oSegment.get_DataElementValue(1, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N402_PatientState", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N403_PatientZip", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N404_PatientCountry", oSegment.get_DataElementValue(4, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@N407_PatientCountrySub", oSegment.get_DataElementValue(7, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion

                            }
                            else if (sSegID == "DMG")
                            {
                                #region UPDATE DMG
                                sSqlString = "UPDATE [In_837X223_Dependent] SET DMG02_PatientBirthDate = @DMG02_PatientBirthDate, DMG03_PatientGenderCode = @DMG03_PatientGenderCode\r\n" +
                                                "                                where Dependentkey = @Dependentkey";

                                oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@DMG02_PatientBirthDate", oSegment.get_DataElementValue(2, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@DMG03_PatientGenderCode", oSegment.get_DataElementValue(3, 0));
                                oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                #endregion
                            }
                            else if (sSegID == "REF")
                            {
                                // For a patient REF, Y4, 1W and SY each update their own column,
                                // and any other qualifier is ignored. The 1W member-ID column
                                // exists only on the dependent row.
                                sQual = oSegment.get_DataElementValue(1);
                                if (sQual == "Y4")
                                {
                                    #region CS CLAIM
                                    sSqlString = "UPDATE [In_837X223_Dependent] SET REF02_PropertyCasualtyClaimNo = @REF02_PropertyCasualtyClaimNo where Dependentkey = @Dependentkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_PropertyCasualtyClaimNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion
                                }
                                else if (sQual == "1W")
                                {
                                    #region MEMBER ID NO
                                    sSqlString = "UPDATE [In_837X223_Dependent] SET REF02_MemberIdNo = @REF02_MemberIdNo where Dependentkey = @Dependentkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_MemberIdNo", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                                else if (sQual == "SY")
                                {
                                    #region SSN
                                    sSqlString = "UPDATE [In_837X223_Dependent] SET REF02_PatientSSN = @REF02_PatientSSN where Dependentkey = @Dependentkey";

                                    oDaSubscriber.UpdateCommand = new SqlCommand(sSqlString, oConnection);
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@REF02_PatientSSN", oSegment.get_DataElementValue(2, 0));
                                    oDaSubscriber.UpdateCommand.Parameters.AddWithValue("@Dependentkey", nDependentkey);

                                    oDaSubscriber.UpdateCommand.ExecuteNonQuery();
                                    #endregion

                                }
                            }
                        }
                        // This call runs for every area-2 segment after the branches above,
                        // whether or not one of them matched, including HL segments that were just
                        // inserted. It receives the connection string rather than the open
                        // oConnection. Because the segment is passed by reference, any segment it
                        // assigns becomes the one the loop advances from next.
                        Proc_2300_Claim(ref oSegment, sConnection);

                    }
                    #endregion

                    // Moves to the following segment; when there is none, oSegment becomes null
                    // and the while test ends the loop. This must stay the last statement in the
                    // loop body, so that every branch and the claim call see the segment they were
                    // chosen for.
                    ediDataSegment.Set(ref oSegment, oSegment.Next());
                }
            }
            finally
            {
                // The exception is not caught here; once the connection is closed, it propagates
                // to the caller. This method starts no transaction of its own, so commands that
                // already ran are not undone here.
                oConnection.Close();
            }

        }
    }
}
