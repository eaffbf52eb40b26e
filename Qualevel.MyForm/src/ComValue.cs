/*
 * Pairs a value with display text for list controls; ToString returns only the text, so a list
 * shows selectText while code reads selectValue.
 */
using System.Windows.Forms;
namespace Qualevel.MyForm
{
	/// <summary>
	/// ComValue 的摘要说明。
	/// </summary>
	public class ComValue
	{
        public string selectText;
        public string selectValue;
        public ComValue(string _selectValue, string _selectText)
        {
            selectValue = _selectValue;
            selectText = _selectText;
        }
        public override string ToString()
        {
            return selectText;
        }
	}
}
