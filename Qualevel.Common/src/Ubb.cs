/*
 * Turns scraped HTML into plain text, keeping only br and p tags as line breaks.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Qualevel.Common
{
	//网页内容转换
	public static class Ubb
	{
		//采集的描述 HTML 转为纯文本：br、p 换行，去掉其它标签，还原实体
		public static string Sofan(string html)
		{
			if (html == null)
			{
				return "";
			}
			string str = Regex.Replace(html, @"[\r\n]+", "");
			str = Regex.Replace(str, @"<\s*br[^>]*>|<\s*/?\s*p(?![a-z])[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			str = Regex.Replace(str, @"<[^>]*>", "");
			// Entities are decoded only after tags are stripped, so an escaped "&lt;b&gt;"
			// survives as text; non-breaking spaces become plain spaces.
			str = WebUtility.HtmlDecode(str).Replace('\u00a0', ' ');
			str = Regex.Replace(str, @"(\r\n){2,}", "\r\n");
			return str.Trim();
		}
	}
}
