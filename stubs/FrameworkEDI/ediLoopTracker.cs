// Part of the stand-in for the EDI library (Edidev.FrameworkEDIx64), which cannot be had here.
// Places each segment in the 837 institutional (005010X223A2) loop layout, in file order.
using System.Collections.Generic;

namespace Edidev.FrameworkEDIx64
{
    internal class ediLoopTracker
    {
        // Loop, parent loop ("" = the transaction set), trigger segment, qualifier ("" = none) in
        // HL03 for HL and in element 1 for NM1.
        private static readonly string[][] sLayout =
        {
            new[] { "1000A", "", "NM1", "41" }, new[] { "1000B", "", "NM1", "40" },
            new[] { "2000A", "", "HL", "20" }, new[] { "2000B", "", "HL", "22" }, new[] { "2000C", "", "HL", "23" },
            new[] { "2010AA", "2000A", "NM1", "85" }, new[] { "2010AB", "2000A", "NM1", "87" }, new[] { "2010AC", "2000A", "NM1", "PE" },
            new[] { "2010BA", "2000B", "NM1", "IL" }, new[] { "2010BB", "2000B", "NM1", "PR" }, new[] { "2300", "2000B", "CLM", "" },
            new[] { "2010CA", "2000C", "NM1", "QC" }, new[] { "2300", "2000C", "CLM", "" },
            new[] { "2310A", "2300", "NM1", "71" }, new[] { "2310B", "2300", "NM1", "72" }, new[] { "2310C", "2300", "NM1", "ZZ" },
            new[] { "2310D", "2300", "NM1", "82" }, new[] { "2310E", "2300", "NM1", "77" }, new[] { "2310F", "2300", "NM1", "DN" },
            new[] { "2320", "2300", "SBR", "" }, new[] { "2400", "2300", "LX", "" },
            new[] { "2330A", "2320", "NM1", "IL" }, new[] { "2330B", "2320", "NM1", "PR" }, new[] { "2330C", "2320", "NM1", "71" },
            new[] { "2330D", "2320", "NM1", "72" }, new[] { "2330E", "2320", "NM1", "ZZ" }, new[] { "2330F", "2320", "NM1", "77" },
            new[] { "2330G", "2320", "NM1", "82" }, new[] { "2330H", "2320", "NM1", "DN" }, new[] { "2330I", "2320", "NM1", "85" },
            new[] { "2410", "2400", "LIN", "" }, new[] { "2420A", "2400", "NM1", "72" }, new[] { "2420B", "2400", "NM1", "ZZ" },
            new[] { "2420C", "2400", "NM1", "82" }, new[] { "2420D", "2400", "NM1", "DN" }, new[] { "2430", "2400", "SVD", "" },
        };

        // The open loops, outermost first.
        private readonly List<string> oOpen = new List<string>();
        private int nArea;

        internal void Place(ediDataSegment oSegment)
        {
            string sID = oSegment.ID;
            if (sID == "ISA" || sID == "GS" || sID == "GE" || sID == "IEA" || sID == "ST" || sID == "SE")
            {
                oOpen.Clear();
                nArea = sID == "ST" ? 1 : sID == "SE" ? 3 : 0;
            }
            else
            {
                Open(oSegment);
            }
            oSegment.Area = nArea;
            oSegment.LoopID = oOpen.Count > 0 ? oOpen[oOpen.Count - 1] : "";
        }

        // A segment opens a loop when it triggers a child of the current loop or of one of its
        // ancestors, nearest first; any other segment stays in the current loop.
        private void Open(ediDataSegment oSegment)
        {
            string sQualifier = oSegment.get_DataElementValue(oSegment.ID == "HL" ? 3 : 1);
            for (int nDepth = oOpen.Count; nDepth >= 0; nDepth--)
            {
                string sParent = nDepth > 0 ? oOpen[nDepth - 1] : "";
                foreach (string[] sLoop in sLayout)
                {
                    if (sLoop[1] == sParent && sLoop[2] == oSegment.ID && (sLoop[3] == "" || sLoop[3] == sQualifier))
                    {
                        oOpen.RemoveRange(nDepth, oOpen.Count - nDepth);
                        oOpen.Add(sLoop[0]);
                        if (oSegment.ID == "HL")
                        {
                            nArea = 2;
                        }
                        return;
                    }
                }
            }
        }
    }
}
