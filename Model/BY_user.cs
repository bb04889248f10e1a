/*
 * Serializable user record: a nullable numeric id, a separate string user_id, name, password,
 * picture and sex strings, and registration and login times. Properties only pass values to and
 * from private fields, so nothing is validated or converted here.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
    public class BY_user
    {
        #region Model
        private int? _id;
        private string _user_name;
        /// <summary>
        /// Separate from the numeric id and typed as a string, the same type as BY_add.add_user_id.
        /// </summary>
        private string _user_id;
        private string _user_passwords;
        private DateTime _user_regtime;
        /// <summary>
        /// Non-nullable; reads DateTime.MinValue until a login time is assigned.
        /// </summary>
        private DateTime _user_logintime;
        private string _user_pic;
        /// <summary>
        /// Free text, so any value is accepted.
        /// </summary>
        private string _user_sex;

        public int? id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string user_name
        {
            set { _user_name = value; }
            get { return _user_name; }
        }

        public string user_id
        {
            set { _user_id = value; }
            get { return _user_id; }
        }

        public string user_passwords
        {
            set { _user_passwords = value; }
            get { return _user_passwords; }
        }

        public DateTime user_regtime
        {
            set { _user_regtime = value; }
            get { return _user_regtime; }
        }

        public DateTime user_logintime
        {
            set { _user_logintime = value; }
            get { return _user_logintime; }
        }

        public string user_pic
        {
            set { _user_pic = value; }
            get { return _user_pic; }
        }

        public string user_sex
        {
            set { _user_sex = value; }
            get { return _user_sex; }
        }
        #endregion Model
    }
}
