// Stand-in for the EDI library's ediDocument (Edidev.FrameworkEDIx64), which cannot be had here.
// It holds only what Tran837X223A2 calls: LoadEdi reads an X12 837 institutional file and
// FirstDataSegment starts the walk through its segments.
using System.IO;

namespace Edidev.FrameworkEDIx64
{
    public class ediDocument
    {
        public ediDataSegment FirstDataSegment { get; private set; }

        /// <summary>
        /// Reads the file and splits it into segments, ISA to IEA. The element separator is the
        /// character after "ISA", the component separator is ISA16 and the segment terminator the
        /// character right after it. Line breaks around terminators are not data.
        /// </summary>
        public void LoadEdi(string sEdiPathFile)
        {
            string sText = File.ReadAllText(sEdiPathFile);
            int nStart = sText.IndexOf("ISA");
            char cElement = sText[nStart + 3];
            int nIsa16 = nStart;
            for (int i = 0; i < 16; i++)
            {
                nIsa16 = sText.IndexOf(cElement, nIsa16 + 1);
            }
            char cComponent = sText[nIsa16 + 1];
            char cTerminator = sText[nIsa16 + 2];

            FirstDataSegment = null;
            ediDataSegment oLast = null;
            ediLoopTracker oLoops = new ediLoopTracker();
            foreach (string sRaw in sText.Substring(nStart).Split(cTerminator))
            {
                string sSegment = sRaw.Trim('\r', '\n');
                if (sSegment.Length == 0)
                {
                    continue;
                }
                ediDataSegment oSegment = new ediDataSegment(sSegment.Split(cElement), cComponent);
                oLoops.Place(oSegment);
                if (oLast == null)
                {
                    FirstDataSegment = oSegment;
                }
                else
                {
                    oLast.NextSegment = oSegment;
                }
                oLast = oSegment;
            }
        }
    }
}
