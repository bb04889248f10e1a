/*
 * Serializable record of a nullable id and five strings, among them a name and a web URL, each
 * reached through a property that reads and writes its private field.
 */
using System;

namespace MelraNor.Model
{
    [Serializable]
	public class BY_system 
    {
		#region Model
		private int? _id;
		private string _z_name;
		private string _z_news;
		private string _z_weburl;
		private string _z_news_info;
		/// <summary>
		/// Like the other strings, null until assigned.
		/// </summary>
		private string _z_no_word;

		public int? id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string z_name
		{
			set{ _z_name=value;}
			get{return _z_name;}
		}

		public string z_news
		{
			set{ _z_news=value;}
			get{return _z_news;}
		}

		public string z_weburl
		{
			set{ _z_weburl=value;}
			get{return _z_weburl;}
		}

		public string z_news_info
		{
			set{ _z_news_info=value;}
			get{return _z_news_info;}
		}

		public string z_no_word
		{
			set{ _z_no_word=value;}
			get{return _z_no_word;}
		}
		#endregion Model

	}
}
