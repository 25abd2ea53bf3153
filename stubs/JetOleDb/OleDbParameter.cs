// Stand-in for the Jet OLE DB provider: a command parameter, bound by position as Jet binds them (the name is
// only kept).
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace JetOleDb
{
	public sealed class OleDbParameter
	{
		public OleDbParameter(string _Name, OleDbType _Type, int _Size)
		{
			ParameterName = _Name;
			OleDbType = _Type;
			Size = _Size;
		}

		public string ParameterName { get; set; }

		public OleDbType OleDbType { get; set; }

		public int Size { get; set; }

		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection
	{
		private List<OleDbParameter> vList = new List<OleDbParameter>();

		public OleDbParameter Add(string _Name, OleDbType _Type)
		{
			return Add(_Name, _Type, 0);
		}

		public OleDbParameter Add(string _Name, OleDbType _Type, int _Size)
		{
			OleDbParameter p = new OleDbParameter(_Name, _Type, _Size);
			vList.Add(p);
			return p;
		}

		public void Clear()
		{
			vList.Clear();
		}

		public int Count
		{
			get { return vList.Count; }
		}

		public OleDbParameter this[int _Index]
		{
			get { return vList[_Index]; }
		}
	}
}
