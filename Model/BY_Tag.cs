/*
 * Serializable record of one tag: a nullable id, its name, a count and the time it was added,
 * exposed through pass-through properties over private fields.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_Tag
    {
        #region Model
        /// <summary>
        /// Stays null until a value is assigned, unlike the count and time.
        /// </summary>
        private int? _id;
        private string _tagname;
        private int _tagcount;
        private DateTime _addtime;

        public int? Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string TagName
        {
            set { _tagname = value; }
            get { return _tagname; }
        }

        public int tagCount
        {
            set { _tagcount = value; }
            get { return _tagcount; }
        }

        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
