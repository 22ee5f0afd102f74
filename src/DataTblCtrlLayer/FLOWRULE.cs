/*
 * Maps one row of the FLOWRULE table to an entity with one property per column, using attributes.
 * Each setter stores the value and then passes the property name and the new value to
 * OnPropertyChanged from the base class. The rule runner and the rule editor read and write this
 * entity through DAO4FLOWRULE. The expression column holds the rule source, ISCOMPILE selects how
 * a rule is run, and ASSEMBLY holds the compiled bytes.
 */
using System.Data.SqlTypes;
using RaltetecEbp.ORM.Mapping.AttrMapping;
using RaltetecEbp.ORM.Common;
using RaltetecEbp.QuickDataBase;

namespace MelveTec.DataTblCtrlLayer{ 
	/// <summary>
	/// The table name here must match the static TableName and the raw SQL in the rule code, which
	/// names FLOWRULE directly.
	/// </summary>
	[TableMapping(TypeName = "FLOWRULE", TableName = "FLOWRULE", IsTable = true, KeyGenerator = "INTEGER-SEQUENCE-COMPATIBLE")]
	public class FLOWRULE : AbstractEntity
	{

		public static string TableName
		{
			get { return "FLOWRULE"; }
		}

 		/// <summary>
 		/// Primary key. Callers set only this before loading, deleting or updating an existing row,
 		/// and AddRule returns it after Save.
 		/// </summary>
 		private int _GuiZeID;
		[PrimaryKeyMapping(PropertyName = "GuiZeID", ColumnName = "规则ID", FieldType = RaltetecEbp.ORM.Mapping.FieldType.INTEGER, FieldLength = 10, Remark = "规则ID(主键)")]
		public int GuiZeID
		{
			get{return _GuiZeID;}
			set{_GuiZeID = value; OnPropertyChanged("GuiZeID", value);}
		}

		private string _GuiZeMingCheng;
		[FieldMapping(PropertyName = "GuiZeMingCheng", ColumnName = "规则名称", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.CLOB, FieldLength = 256, DefauleValue = "", Remark = "规则名称")]
		public string GuiZeMingCheng
		{
			get{return _GuiZeMingCheng;}
			set{_GuiZeMingCheng = value; OnPropertyChanged("GuiZeMingCheng", value);}
		}

		private string _GuiZeBiaoDaShi;
		/// <summary>
		/// The length is int.MaxValue (2147483647) because this column holds the full rule source,
		/// either C# code or an expression string.
		/// </summary>
		[FieldMapping(PropertyName = "GuiZeBiaoDaShi", ColumnName = "规则表达式", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.CLOB, FieldLength = 2147483647, DefauleValue = "", Remark = "规则表达式")]
		public string GuiZeBiaoDaShi
		{
			get{return _GuiZeBiaoDaShi;}
			set{_GuiZeBiaoDaShi = value; OnPropertyChanged("GuiZeBiaoDaShi", value);}
		}

		private string _MiaoShuXinXi;
		[FieldMapping(PropertyName = "MiaoShuXinXi", ColumnName = "描述信息", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.CLOB, FieldLength = 256, DefauleValue = "", Remark = "错误信息")]
		public string MiaoShuXinXi
		{
			get{return _MiaoShuXinXi;}
			set{_MiaoShuXinXi = value; OnPropertyChanged("MiaoShuXinXi", value);}
		}

		private string _CanShuLieBiao;
		[FieldMapping(PropertyName = "CanShuLieBiao", ColumnName = "参数列表", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.CLOB, FieldLength = 256, DefauleValue = "", Remark = "")]
		public string CanShuLieBiao
		{
			get{return _CanShuLieBiao;}
			set{_CanShuLieBiao = value; OnPropertyChanged("CanShuLieBiao", value);}
		}

		/// <summary>
		/// Stored as text but read as a mode: null or "0" means compile the source, "1" means run
		/// ASSEMBLY, and "2" means evaluate the source as an expression. AddRule and UpdateRule
		/// write RuleType.ToString() here.
		/// </summary>
		private string _ISCOMPILE;
		[FieldMapping(PropertyName = "ISCOMPILE", ColumnName = "ISCOMPILE", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.CLOB, FieldLength = 1, DefauleValue = "", Remark = "是否编译")]
		public string ISCOMPILE
		{
			get{return _ISCOMPILE;}
			set{_ISCOMPILE = value; OnPropertyChanged("ISCOMPILE", value);}
		}

		/// <summary>
		/// Filled by SaveAssemblyToTable, which sets ISCOMPILE to 1 in the same statement.
		/// </summary>
		private byte[] _ASSEMBLY;
		[FieldMapping(PropertyName = "ASSEMBLY", ColumnName = "ASSEMBLY", IsNullable = true, FieldType = RaltetecEbp.ORM.Mapping.FieldType.BLOB, FieldLength = 2147483647, DefauleValue = "", Remark = "编译的程序集")]
		public byte[] ASSEMBLY
		{
			get{return _ASSEMBLY;}
			set{_ASSEMBLY = value; OnPropertyChanged("ASSEMBLY", value);}
		}
	}
}
