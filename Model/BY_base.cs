/*
 * Serializable record of one stored entry with a URL, title, content and keywords, a category id,
 * several integer counters and flags, two timestamps and the adding IP. Every property only reads
 * or writes its private field, so no value is checked, trimmed or defaulted here. Ints that are
 * never set read as 0, strings as null and timestamps as DateTime.MinValue.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_base {
        #region Model

        /// <summary>
        /// Null until assigned, so a new instance can be told apart from one that already carries
        /// an id.
        /// </summary>
        private int? _id;
        private string _end_url;
        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _update_time;
        private DateTime _addtime;
        private string _add_ip;
        private int _dig;
        private int _classid;
        /// <summary>
        /// Defaults to 0, so a new instance is not marked 1 until set explicitly.
        /// </summary>
        private int _good;
        /// <summary>
        /// Defaults to 0 on a new instance; callers must increment it themselves, as the property
        /// does no counting.
        /// </summary>
        private int _cometimes;
        private string _url;
        private string _title;
        private string _content;
        private string _keywords;
        /// <summary>
        /// These three ints are stored as given; nothing here limits them to 0 or 1.
        /// </summary>
        private int _hei;
        private int _red;
        private int _strong;
        private int _up;

        public int? id
        {
            set { _id = value; }
            get { return _id; }
        }

        public int up
        {
            set { _up = value; }
            get { return _up; }
        }

        public string end_url
        {
            set { _end_url = value; }
            get { return _end_url; }
        }

        public DateTime update_time
        {
            set { _update_time = value; }
            get { return _update_time; }
        }

        public DateTime addtime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }

        public string add_ip
        {
            set { _add_ip = value; }
            get { return _add_ip; }
        }

        public int dig
        {
            set { _dig = value; }
            get { return _dig; }
        }
        /// <summary>
        /// 形态id号
        /// </summary>
        public int ClassId
        {
            set { _classid = value; }
            get { return _classid; }
        }
        /// <summary>
        /// ，值为1为精品
        /// </summary>
        public int good
        {
            set { _good = value; }
            get { return _good; }
        }

        public string url
        {
            set { _url = value; }
            get { return _url; }
        }

        public string title
        {
            set { _title = value; }
            get { return _title; }
        }

        public string content
        {
            set { _content = value; }
            get { return _content; }
        }

        public string keywords
        {
            set { _keywords = value; }
            get { return _keywords; }
        }

        public int hei
        {
            set { _hei = value; }
            get { return _hei; }
        }

        public int red
        {
            set { _red = value; }
            get { return _red; }
        }

        public int strong
        {
            set { _strong = value; }
            get { return _strong; }
        }
        /// <summary>
        /// 总访问量
        /// </summary>
        public int comeTimes
        {
            set { _cometimes = value; }
            get { return _cometimes; }
        }
        #endregion Model
    }
}
