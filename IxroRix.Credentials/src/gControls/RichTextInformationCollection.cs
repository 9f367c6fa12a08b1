/*
 * Keeps RichTextInformation items in a typed list built on CollectionBase, casting each back on
 * read.
 */
using System.Collections;

namespace IxroRix.Credentials.gControls
{
    public class RichTextInformationCollection:CollectionBase
    {
        public RichTextInformation this[int index]
        {
            get
            {
                // The cast throws if the slot holds another type.
                return (RichTextInformation) InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }
        /// <summary>
        /// Adds straight to InnerList, so CollectionBase's OnInsert hooks are skipped.
        /// </summary>
        public void Add(RichTextInformation value) { InnerList.Add(value); }
        public int Count
        {
            get { return InnerList.Count; }
        }
        public void Clear() { InnerList.Clear(); }
    }
}
