// Stand-in for the EDI library's ediDataSegment (Edidev.FrameworkEDIx64), which cannot be had here.
// One segment of the file: its ID, its elements and composite parts, and where it stands in the
// 837 institutional (005010X223A2) layout (Area, LoopID).
namespace Edidev.FrameworkEDIx64
{
    public class ediDataSegment
    {
        private readonly string[] sElements;
        private readonly char cComponent;
        internal ediDataSegment NextSegment;

        internal ediDataSegment(string[] sElements, char cComponent)
        {
            this.sElements = sElements;
            this.cComponent = cComponent;
        }

        public string ID { get { return sElements[0]; } }

        /// <summary>The innermost loop the segment stands in, "" outside loops.</summary>
        public string LoopID { get; internal set; }

        /// <summary>0 envelope, 1 transaction header, 2 hierarchical detail, 3 SE.</summary>
        public int Area { get; internal set; }

        /// <summary>The number of elements in the segment.</summary>
        public int Count { get { return sElements.Length - 1; } }

        /// <summary>
        /// Element n (from 1); part m (from 1) of a composite, or the whole element when m is 0.
        /// "" where the segment has no such element or part.
        /// </summary>
        public string get_DataElementValue(int n, int m)
        {
            if (n < 1 || n >= sElements.Length)
            {
                return "";
            }
            if (m == 0)
            {
                return sElements[n];
            }
            string[] sParts = sElements[n].Split(cComponent);
            return m <= sParts.Length ? sParts[m - 1] : "";
        }

        public string get_DataElementValue(int n)
        {
            return get_DataElementValue(n, 0);
        }

        /// <summary>The following segment, null after the last.</summary>
        public ediDataSegment Next()
        {
            return NextSegment;
        }

        public static void Set(ref ediDataSegment oTarget, ediDataSegment oSource)
        {
            oTarget = oSource;
        }
    }
}
