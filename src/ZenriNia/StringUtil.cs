/*
 * Static helpers edit a string around the first occurrence of one or two markers: inserting before
 * a marker, replacing it, or extracting or deleting the text between two markers. Instance helpers
 * find signed integers of up to ten digits with the same regex and shift the first, the last or
 * every one by a given amount.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ZenriNia
{
	class StringUtil
	{
		public StringUtil() 	{		}

		//=InsertBefore("ABC","A","9")   ->returns 9ABC
		public static string InsertBefore(string src, string before, string insert)				
		{
			int i=src.IndexOf(before);	if (i==-1) return src;			return src.Substring(0,i)+insert+src.Substring(i);		
		}

		//=InsertInstead("ABC","A","99")  ->returns 99BC
		public static string InsertInstead(string src, string instead, string insert)	
		{
			int i=src.IndexOf(instead);	if (i==-1) return src;			return src.Substring(0,i)+insert+src.Substring(i+instead.Length);
		}

		public static string SubstringBetween(string src, string left, string right)
		{
			if (left==right) return ""; 
			if (!src.Contains(left))  return src;	
			if (!src.Contains(right)) return src;
			// li points just past the first left marker and ri at the first right marker, so
			// SubstringBetween("(a)(b)","(",")") returns "a".
			int li=src.IndexOf(left)+left.Length;	int ri=src.IndexOf(right);	
			// Only the first occurrences are compared, so SubstringBetween(")x(","(",")") gives
			// li=3 and ri=0 and returns ")x(" whole.
			if (li>ri) return src;	//Like right is in the left
			return src.Substring(li,ri-li);
		}

		//DeleteBetween("(abc)","(",")")   ->returns ()
		public static string DeleteBetween(string src, string left, string right)
		{
			if (left==right) return src; 
			if (!src.Contains(left))  return src;	
			if (!src.Contains(right)) return src;
			int li=src.IndexOf(left)+left.Length;	int ri=src.IndexOf(right);	
			if (li>ri) return src;	//Like right is in the left
			return src.Substring(0,li)+ src.Substring(ri);
		}


		public static string DeleteBetweenExt(string src, string left, string right)
		{
			if (left==right) return src; 
			if (!src.Contains(left))  return src;	
			if (!src.Contains(right)) return src;
			// Unlike DeleteBetween, the markers are removed too, so
			// DeleteBetweenExt("a(bc)d","(",")") returns "ad".
			int li=src.IndexOf(left);	int ri=src.IndexOf(right)+right.Length;	
			if (li>ri) return src;	//Like right is in the left
			return src.Substring(0,li)+ src.Substring(ri);
		}
		

		//Increaset/Decrease digits functions:
		public string ChangeFirstNumberByVal(string src, int val)
		{
			string rexp="[-]{0,1}\\d{1,10}"; Regex r=new Regex(rexp); Match m=r.Match(src);
			if (m.Success)
			{
				// Replace runs only on the prefix ending at the first match, so "a7b7" with val 1
				// gives "a8b7" and the later 7 is untouched.
				int i=src.IndexOf( m.Value )+m.Value.Length;
				string t=src.Substring(0,i);
				// int.Parse throws OverflowException for ten-digit matches beyond the int range,
				// such as 9999999999.
				return t.Replace(m.Value, (int.Parse( m.Value )+val).ToString() )+ src.Substring(i);
			}
			
			return src;
		}

		public string DecreaseFirstNumber(string src) {	return ChangeFirstNumberByVal(src,-1); }
		public string IncreaseFirstNumber(string src) {	return ChangeFirstNumberByVal(src,1); }

		//Last ones functions
		public string ChangeLastNumberByVal(string src, int val)
		{
			string rexp="[-]{0,1}\\d{1,10}";	Regex r=new Regex(rexp);	MatchCollection mc=r.Matches(src);
			if (mc.Count>0)
			{
				// The last match is found again with LastIndexOf and edited only in the tail, so
				// "x3y-3" with val 1 gives "x3y-2".
				int i=src.LastIndexOf(mc[mc.Count-1].Value);				string t=src.Substring(i);	int j=int.Parse(mc[mc.Count-1].Value)+val;
				return src.Substring(0,i)+t.Replace(mc[mc.Count-1].Value,  j.ToString());
			}	return src;
		}
		
		public string IncreaseLastNumber(string src) {	return ChangeLastNumberByVal(src,1); }
		public string DecreaseLastNumber(string src) {	return ChangeLastNumberByVal(src,-1); }

		public string ChangeAllNumbersByVal(string src, int val)
		{
			string rexp="[-]{0,1}\\d{1,10}";			Regex r=new Regex(rexp);	MatchCollection mc=r.Matches(src);
			if (mc.Count>0)
			{
				string st="";				int i,j;
				for (int q=0; q<mc.Count; q++)
				{
					// Each pass cuts src past the current match, so later matches are found in the
					// remainder: "1a2" with val 1 gives "2a3".
					i=src.IndexOf(mc[q].Value)+mc[q].Value.Length; j=int.Parse(mc[q].Value)+val;
					st+=src.Substring(0,i).Replace(mc[q].Value, j.ToString() ); 
					src=src.Substring(i);
				}
				return st+src;
			}	return src;
		}

		public string IncreaseAllNumbers(string src)	{		return ChangeAllNumbersByVal(src, 1);		}
		public string DecreaseAllNumbers(string src)	{		return ChangeAllNumbersByVal(src, -1);	}

		
	}
}
