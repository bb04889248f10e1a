/*
 * Serializable category record: a nullable ID and the category text, each behind a property that
 * reads and writes its private field.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_bclass
    {
        private int? _id;
        private string _bclass;

        public int? ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string bclass
        {
            set { _bclass = value; }
            get { return _bclass; }
        }
    }
}
