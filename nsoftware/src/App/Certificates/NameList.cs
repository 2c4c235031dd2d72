/*
 * Keeps strings in an ObjectList and offers indexed access, insertion, search and a text form that
 * is bracketed and comma-joined. Each adding method returns 0 regardless of outcome.
 */
using System;

namespace App.Certificates {

	sealed class NameList 
	{
		ObjectList items=new ObjectList();

		public string GetItem(int index)
		{
			// An index below zero or not below GetCount, or a null entry, yields an empty string
			// instead of an exception.
			if (index<0 || index>=items.q()) return "";
			if (items.b(index)==null) return "";
			
			return items.b(index).ToString();
		}	
		
		public int AddItem(string item)
		{
			items.J(item);
			return 0;
		}
		
		public int AddPrefix(string text, int count)
		{
			// count is clamped to the text length before it is passed on.
			if (count>text.Length) count=text.Length;
			items.J(UrlEncoder.E(text, 0, count));
			return 0;
		}
		
		public int InsertItem(int pos, string  item)
		{
			items.x(item, pos);
			return 0;
		}	
		
		public int GetCount()
		{
			return items.q();
		}
	
		public void ClearItems()
		{
			items.h(0);
		}
		
		public int IndexOfItem(string  str)
		{
			return items.IndexOf(str);
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder("[");
			
			if (items.q()>0) 
			{
				sb.Append(items.b(0).ToString());
				for (int i=1;i<items.q();i++) 
				{
					sb.Append(",");
					sb.Append(items.b(i).ToString());
				}
			}
			sb.Append("]");
			return sb.ToString();
		}
	}
}
