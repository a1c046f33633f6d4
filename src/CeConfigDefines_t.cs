/*
 * Scans a text file line by line for #define directives whose value is 1 and keeps their names in
 * file order, which callers can then enumerate or test by exact, case-sensitive name. Each read
 * appends to the same list, so reading twice keeps duplicates.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;

namespace SKUTool
{
	class CeConfigDefines_t
	{
		private ArrayList m_ArrayList;
		
		public CeConfigDefines_t()
		{
			m_ArrayList = new ArrayList();
		}

		// Return true if the file was read and there's at least one define
		public bool ReadDefines (string CeConfigPath)
		{
			int DefineCount = 0 ;
			
			StreamReader sr = new StreamReader(CeConfigPath) ;
			while (true)
			{
				String strLine = sr.ReadLine() ;
				if (strLine == null)
					break ;
				// The pattern has no anchors, so "#define FOO 1" yields FOO, and so does "#define
				// FOO 10".
				String strPattern = "#define\\s+(?<Name>\\S+)\\s+1" ;
				Match ma = Regex.Match(strLine, strPattern) ;
				if (ma.Success)
				{
					DefineCount++ ;
					Group g = ma.Groups[1] ;
					String DefineName = g.Captures[0].Value ;
					Add (DefineName) ;
				}
			}
			sr.Close() ;
			return DefineCount > 0 ;
		}

		public System.Collections.IEnumerator GetEnumerator ()
		{
			return m_ArrayList.GetEnumerator() ;
		}
		
		private void Add (String DefineName)
		{
			m_ArrayList.Add (DefineName) ;
		}

		public bool IsPresent (String DefineName)
		{
			foreach (String strDefine in m_ArrayList)
				if (DefineName == strDefine)
					return true ;
			return false ;
		}


	}
}
