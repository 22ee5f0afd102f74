/*
 * Maps the FLOWRULE table to an object that can be loaded, inserted, updated and deleted on SQL
 * Server or Oracle. Most calls pick the provider from ConfigInfo.DATASERVER_TYPE, while the
 * instance Delete overloads use the row's own m_DataServerType. Static query methods select all
 * seven columns and append the where text and parameters carried by a nested TblStru condition
 * object. FillArrayList then turns the data reader into FLOWRULE instances. Instances track edits
 * in m_FieldFlag: the property setters raise one flag per column, the update builders write only
 * flagged columns, and both insert and update clear the flags they pass. Save chooses insert or
 * update from isNewRecord, fills a missing key first, and then marks the object as no longer new.
 */
namespace MelveTec.RuleLib{
	#region 引用
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OracleClient;
	using MelveTec.DBBase;
	using MelveTec.WebSysModule;
	#endregion


	/// <summary>
	/// 规则库
	/// </summary>
	public class FLOWRULE : WebBaseTable ,ITableControl
	{
		//表的名字
		protected const string TblName = "FLOWRULE";
		 
		//数据库中所有字段名称的,号分隔表达式
		public const string AllFieldNamesOfSql = "[规则ID],[规则名称],[规则表达式],[描述信息],[参数列表],[ISCOMPILE],[ASSEMBLY]";
		/// <summary>
		/// Holds the same seven columns as the SQL Server list, quoted with double quotes for
		/// Oracle; both lists keep the column order used by m_AllDBField and the integer indexer.
		/// </summary>
		public const string AllFieldNamesOfOra = "\"规则ID\",\"规则名称\",\"规则表达式\",\"描述信息\",\"参数列表\",\"ISCOMPILE\",\"ASSEMBLY\"";

		//类的私有成员
		private string m_GuiZeID                                                 ;
		/// <summary>
		/// FillArrayList writes these backing fields directly and never touches m_FieldFlag, so a
		/// freshly loaded row starts with no pending changes.
		/// </summary>
		private string m_GuiZeMingCheng                                          ;
		private string m_GuiZeBiaoDaShi                                          ;
		private string m_MiaoShuXinXi                                            ;
		private string m_CanShuLieBiao                                           ;
		private string m_ISCOMPILE                                               ;
		/// <summary>
		/// Holds raw bytes and stays null when the column is DBNull on load, whereas the string
		/// fields become empty strings.
		/// </summary>
		private byte[] m_ASSEMBLY                                                ;

		//类的私有数组
		private bool[] m_FieldFlag = new bool[7] ;

		#region 各种重载的构造函数

		/// <summary>
		/// 构造函数调用基类的构造函数，初始化表结构
		/// </summary>
		protected FLOWRULE()
		{
			// FillArrayList uses this constructor to build rows without a connection; it still
			// fills m_AllDBField, so AllDBField works on loaded objects.
			iniAllDBField(); //设置所有Stru_TableField的字段名
		}

		public FLOWRULE(string ConnectionString):base(true,ConnectionString)
		{
			// Every constructor builds the column-name array, so AllDBField is never null after
			// construction.
			iniAllDBField(); //设置所有Stru_TableField的字段名
		}

		public FLOWRULE(string connectionString,DataServerType DbType):base(true,connectionString,DbType)
		{
			// Passes an explicit DataServerType to the base class together with the connection
			// string.
			iniAllDBField(); //设置所有Stru_TableField的字段名
		}

		#endregion

		#region 增加的获得方法

		/// <summary>
		///表的名字
		/// </summary>
		public static string TableName
		{
			get
			{
				// Resolves the name through TblStruHelper.GetTableName instead of returning
				// TblName directly, so callers get whatever mapping that helper applies.
				return TblStruHelper.GetTableName(TblName);
			}
		}

		/// <summary>
		/// 数据库中字段的个数
		/// <返回>数据库中字段的个数</返回>
		/// </summary>
		public int DbFieldCount
		{
			get
			{
				// Fixed at seven, matching the length of m_AllDBField and m_FieldFlag and the
				// range 0 to 6 accepted by the integer indexer.
				return 7;
			}
		}

		/// <summary>
		/// 数据库中所有字段名称的数组
		/// </summary>
		public string[] AllDBField
		{
			get
			{
				// Returns the array itself, not a copy, so a caller that writes into it changes
				// the names this instance reports.
				return this.m_AllDBField;
			}
		}

		#endregion

		#region 实现索引器
		/// <summary>
		/// 基类没有索引器，索引器的具体实现在各自的子类中
		/// </summary>
		public object this[string index]
		{
			get
			{
				// A null or empty name throws, but any other unknown name falls through every
				// comparison and returns null. string.Compare is case-sensitive here, so the exact
				// column spelling is required.
				if ( index == null || index.Length == 0) throw new System.ArgumentNullException("index");
				if ( 0 == string.Compare(index,"规则ID") )   return m_GuiZeID;
				if ( 0 == string.Compare(index,"规则名称") )   return m_GuiZeMingCheng;
				if ( 0 == string.Compare(index,"规则表达式") )   return m_GuiZeBiaoDaShi;
				if ( 0 == string.Compare(index,"描述信息") )   return m_MiaoShuXinXi;
				if ( 0 == string.Compare(index,"参数列表") )   return m_CanShuLieBiao;
				if ( 0 == string.Compare(index,"ISCOMPILE") )   return m_ISCOMPILE;
				if ( 0 == string.Compare(index,"ASSEMBLY") )   return m_ASSEMBLY;
				return null;
			}
			set
			{
				// Each branch is tested on its own, so a known name matches exactly one branch and
				// an unknown name is silently ignored.
				if ( index == null || index.Length == 0) throw new System.ArgumentNullException("index");
				// The key is written straight to m_GuiZeID without raising m_FieldFlag[0]. The
				// other names go through their property setters, so those values are marked
				// changed and length-limited.
				if ( 0 ==  string.Compare(index,"规则ID") ) m_GuiZeID =  value == null ? null : value.ToString();
            
				if ( 0 == string.Compare(index,"规则名称") ) GuiZeMingCheng =  value == null ? null : value.ToString();
            
				if ( 0 == string.Compare(index,"规则表达式") ) GuiZeBiaoDaShi =  value == null ? null : value.ToString();
            
				if ( 0 == string.Compare(index,"描述信息") ) MiaoShuXinXi =  value == null ? null : value.ToString();
            
				if ( 0 == string.Compare(index,"参数列表") ) CanShuLieBiao =  value == null ? null : value.ToString();
            
				if ( 0 == string.Compare(index,"ISCOMPILE") ) ISCOMPILE =  value == null ? null : value.ToString();
            
				// Casts directly to byte[], so a non-null value of any other type throws
				// InvalidCastException.
				if ( 0 == string.Compare(index,"ASSEMBLY") ) ASSEMBLY =  value == null ? null : (byte[])value;
            
			}
		}
        
		public object this[int index]
		{
			get
			{
				// An index outside 0..6 throws ArgumentNullException rather than an out-of-range
				// exception; callers that catch by type must expect that.
				if (index < 0 || index >= DbFieldCount) throw new System.ArgumentNullException("index");
				// The order 0..6 matches m_AllDBField and the column lists, so this[i] and
				// this[AllDBField[i]] reach the same field.
				if ( 0 == index)   return m_GuiZeID;
				if ( 1 == index)   return m_GuiZeMingCheng;
				if ( 2 == index)   return m_GuiZeBiaoDaShi;
				if ( 3 == index)   return m_MiaoShuXinXi;
				if ( 4 == index)   return m_CanShuLieBiao;
				if ( 5 == index)   return m_ISCOMPILE;
				if ( 6 == index)   return m_ASSEMBLY;
				return null;
			}
			set
			{
				if (index < 0 || index >= DbFieldCount) throw new System.ArgumentNullException("index");
				// As with the name indexer, index 0 writes the key without marking it changed,
				// while indices 1 to 6 go through the setters.
				if ( 0 ==  index ) m_GuiZeID =  value == null ? null : value.ToString();
            
				if ( 1 ==  index ) GuiZeMingCheng =  value == null ? null : value.ToString();
            
				if ( 2 ==  index ) GuiZeBiaoDaShi =  value == null ? null : value.ToString();
            
				if ( 3 ==  index ) MiaoShuXinXi =  value == null ? null : value.ToString();
            
				if ( 4 ==  index ) CanShuLieBiao =  value == null ? null : value.ToString();
            
				if ( 5 ==  index ) ISCOMPILE =  value == null ? null : value.ToString();
            
				if ( 6 ==  index ) ASSEMBLY =  value == null ? null : (byte[])value;
            
			}
		}
		#endregion

		#region 定义属性
		/// <summary>
		/// The key has only a getter; it is set through the indexers, by FillArrayList, or by Save
		/// when a new row needs a generated value.
		/// </summary>
		[TblFieldStruAttribute("REALNAME=规则ID,CodeName=GuiZeID,AdoCode=3,CodeType=INT,IsCanNull=False,IsDBKey=True,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=0,DefauleValue=,Remark=规则ID(主键)")]
		public string GuiZeID
		{
			get
			{
				return m_GuiZeID;
			}
		}

		[TblFieldStruAttribute("REALNAME=规则名称,CodeName=GuiZeMingCheng,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=规则名称")]
		public string GuiZeMingCheng
		{
			get
			{
				return m_GuiZeMingCheng;
			}
			set
			{
				// Compares against the stored value, so reassigning an identical string leaves the
				// flag as it was. A different value is stored through
				// StringAnalyse.GetAbsSubstring with the limit 256 from FieldLength.
				if(m_GuiZeMingCheng != value)
				{
					m_GuiZeMingCheng = StringAnalyse.GetAbsSubstring(value,256);
					// This flag is what makes UpdateOfSql and UpdateOfOra include the column; it
					// stays set until the next insert or update clears it.
					m_FieldFlag[1] = true;
				}
			}
		}

		[TblFieldStruAttribute("REALNAME=规则表达式,CodeName=GuiZeBiaoDaShi,AdoCode=129,CodeType=TEXT,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=2147483647,DefauleValue=,Remark=规则表达式")]
		public string GuiZeBiaoDaShi
		{
			get
			{
				return m_GuiZeBiaoDaShi;
			}
			set
			{
				// This column is TEXT/CLOB with no length cap in the attribute, so, unlike the
				// other string setters, the value is stored exactly as given.
				if(m_GuiZeBiaoDaShi != value)
				{
					m_GuiZeBiaoDaShi = value;
					m_FieldFlag[2] = true;
				}
			}
		}

		[TblFieldStruAttribute("REALNAME=描述信息,CodeName=MiaoShuXinXi,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=错误信息")]
		public string MiaoShuXinXi
		{
			get
			{
				return m_MiaoShuXinXi;
			}
			set
			{
				if(m_MiaoShuXinXi != value)
				{
					// Follows the same rule as GuiZeMingCheng: a changed value goes through
					// GetAbsSubstring with 256 and raises flag 3.
					m_MiaoShuXinXi = StringAnalyse.GetAbsSubstring(value,256);
					m_FieldFlag[3] = true;
				}
			}
		}

		[TblFieldStruAttribute("REALNAME=参数列表,CodeName=CanShuLieBiao,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=")]
		public string CanShuLieBiao
		{
			get
			{
				return m_CanShuLieBiao;
			}
			set
			{
				if(m_CanShuLieBiao != value)
				{
					// Raises flag 4 so that the next update writes this column.
					m_CanShuLieBiao = StringAnalyse.GetAbsSubstring(value,256);
					m_FieldFlag[4] = true;
				}
			}
		}

		[TblFieldStruAttribute("REALNAME=ISCOMPILE,CodeName=ISCOMPILE,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=1,DefauleValue=,Remark=是否编译")]
		public string ISCOMPILE
		{
			get
			{
				return m_ISCOMPILE;
			}
			set
			{
				if(m_ISCOMPILE != value)
				{
					// The limit here is 1, matching FieldLength=1 for ISCOMPILE, so the value
					// passes through GetAbsSubstring with a length of one.
					m_ISCOMPILE = StringAnalyse.GetAbsSubstring(value,1);
					m_FieldFlag[5] = true;
				}
			}
		}

		[TblFieldStruAttribute("REALNAME=ASSEMBLY,CodeName=ASSEMBLY,AdoCode=128,CodeType=FILE,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=2147483647,DefauleValue=,Remark=编译的程序集")]
		public byte[] ASSEMBLY
		{
			get
			{
				return m_ASSEMBLY;
			}
			set
			{
				// Compares array references, not contents. Assigning a different array with the
				// same bytes still marks the column changed, while editing bytes inside the
				// current array does not.
				if(m_ASSEMBLY != value)
				{
					m_ASSEMBLY = value;
					m_FieldFlag[6] = true;
				}
			}
		}

		#endregion

		#region 初始化数组
		/// <summary>
		/// 初始化所有数据库字段名称的数组
		/// </summary>
		private void iniAllDBField()
		{
			// Allocates a new array on each call. The names are the raw column names used by the
			// string indexer, without quoting.
			m_AllDBField=new string[DbFieldCount];

			m_AllDBField[0] = "规则ID";
			m_AllDBField[1] = "规则名称";
			m_AllDBField[2] = "规则表达式";
			m_AllDBField[3] = "描述信息";
			m_AllDBField[4] = "参数列表";
			m_AllDBField[5] = "ISCOMPILE";
			m_AllDBField[6] = "ASSEMBLY";
		}
		#endregion



		#region 表数据操作的静态函数
		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static System.Collections.ArrayList GetArrayListBy(TblStru Stru ,string ConnectionString)
		{
			// Chooses the provider from the global ConfigInfo.DATASERVER_TYPE, not from a row's
			// m_DataServerType; any other server type returns null.
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetArrayListSql(Stru,ConnectionString);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetArrayListOra(Stru,ConnectionString);
			return null;
		}

		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static DataSet GetDataSetBy(TblStru Stru ,string ConnectionString)
		{
			// Uses the same dispatch as GetArrayListBy; a null Stru is passed through and means no
			// where clause.
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetDataSetSql(Stru,ConnectionString);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetDataSetOra(Stru,ConnectionString);
			return null;
		}

		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="Tra">事务 </param>
		public static System.Collections.ArrayList GetArrayListBy(TblStru Stru,BaseTransaction Tra)
		{
			// A null transaction returns null instead of falling back to a connection. Tra.Tra is
			// cast to the provider's transaction class, so it must have been opened for the
			// configured server type.
			if(Tra	==null)return null;
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetArrayListSql(Stru,(System.Data.SqlClient.SqlTransaction)Tra.Tra);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetArrayListOra(Stru,(System.Data.OracleClient.OracleTransaction)Tra.Tra);
			return null;
		}

		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="ReturnField">需返回的字段 </param>
		/// <param name="Stru">表结构 </param>
		/// <param name="Tra">事务 </param>
		public static object GetOneFieldBy(string ReturnField,TblStru Stru,BaseTransaction Tra)
		{
			if(Tra	==null)return null;
			// Passes no connection string, so the scalar query runs only on the transaction's
			// connection.
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetOneFieldSql(ReturnField,Stru,null,(System.Data.SqlClient.SqlTransaction)Tra.Tra);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetOneFieldOra(ReturnField,Stru,null,(System.Data.OracleClient.OracleTransaction)Tra.Tra);
			return null;
		}

		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="ReturnField">需返回的字段 </param>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static Object GetOneFieldBy(string ReturnField,TblStru Stru,string ConnectionString)
		{
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetOneFieldSql(ReturnField,Stru,ConnectionString);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetOneFieldOra(ReturnField,Stru,ConnectionString);
			return null;
		}

		/// <summary>
		/// 表数据操作的静态函数
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="Tra">事务 </param>
		public static DataSet GetDataSetBy(TblStru Stru,BaseTransaction Tra)
		{
			// Follows the same null-transaction rule as the transactional GetArrayListBy.
			if(Tra	==null)return null;
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.SQL)return GetDataSetSql(Stru,(System.Data.SqlClient.SqlTransaction)Tra.Tra);
			if(ConfigInfo.DATASERVER_TYPE ==DataServerType.ORACLE)return GetDataSetOra(Stru,(System.Data.OracleClient.OracleTransaction)Tra.Tra);
			return null;
		}
		#endregion

		#region SQL的主要函数
		/// <summary>
		/// 根据任意字段获得DataReader,然后构造集合
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static System.Collections.ArrayList GetArrayListSql(TblStru Stru ,string ConnectionString)
		{
			#region SQL语句
			string    sql     = "select  [规则ID],[规则名称],[规则表达式],[描述信息],[参数列表],[ISCOMPILE],[ASSEMBLY] from FLOWRULE ";
			// Appends Stru.ParameterSQL verbatim after where, and Stru.Parameters supplies its
			// values. A null Stru, or one with empty ParameterSQL, selects every row.
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;
			// Passes no transaction, so the reader opens on ConnectionString; FillArrayList closes
			// it when done.
			return FillArrayList(BaseDataHelper.ExecuteReaderOfSql(CommandType.Text,sql,ConnectionString,null,parameters),DataServerType.SQL);
		}

		/// <summary>
		/// 根据任意字段获得单个字段的值
		/// </summary>
		/// <param name="ReturnField">需要返回的字段</param>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static Object GetOneFieldSql(string ReturnField,TblStru Stru,string ConnectionString)
		{
			#region SQL语句
			// Places ReturnField into the select exactly as written, so it must be a column or
			// expression already quoted for SQL Server, such as [规则名称].
			string sql = "select " + ReturnField + " from FLOWRULE ";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters = Stru.Parameters;
			return BaseDataHelper.ExecuteScalarBaseOfSql(CommandType.Text,sql,ConnectionString,null,parameters);
		}

		/// <summary>
		/// 取得一个DataSet
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static System.Data.DataSet GetDataSetSql(TblStru Stru ,string ConnectionString)
		{
			#region SQL语句
			string    sql     = "select [规则ID],[规则名称],[规则表达式],[描述信息],[参数列表],[ISCOMPILE],[ASSEMBLY] from FLOWRULE ";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;
			System.Data.DataSet MyDataSet = new DataSet ();
			// Hands the freshly created DataSet to the helper by ref, along with TblName.
			BaseDataHelper.ExecuteQueryOfSql(ref MyDataSet,CommandType.Text,sql,ConnectionString,null,TblName,parameters);
			return MyDataSet;
		}


		/// <summary>
		/// 根据任意字段获得DataReader,然后构造集合
		/// </summary>
		public static System.Collections.ArrayList GetArrayListSql(TblStru Stru,SqlTransaction Tra)
		{
			#region SQL语句
			// Adds with (updlock) to the SQL Server select inside a transaction. The rows read
			// keep update locks until the transaction ends, so a caller can read and then save
			// before another writer takes them.
			string    sql     = "select [规则ID],[规则名称],[规则表达式],[描述信息],[参数列表],[ISCOMPILE],[ASSEMBLY] from FLOWRULE with (updlock) ";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;

			return FillArrayList(BaseDataHelper.ExecuteReaderOfSql(CommandType.Text,sql,null,Tra,parameters),DataServerType.SQL);
		}

		/// <summary>
		/// 根据任意字段获得单个字段的值
		/// </summary>
		/// <param name="ReturnField">需要返回的字段</param>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		/// <param name="SqlTra">事务 </param>
		public static Object GetOneFieldSql(string ReturnField,TblStru Stru,string ConnectionString,SqlTransaction SqlTra)
		{
			#region SQL语句
			string    sql     = "select " + ReturnField + " from FLOWRULE ";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
		
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters = Stru.Parameters;
			// Forwards both the connection string and the transaction; GetOneFieldBy passes null
			// for the connection string.
			return BaseDataHelper.ExecuteScalarBaseOfSql(CommandType.Text,sql,ConnectionString,SqlTra,parameters);
		}

		/// <summary>
		/// 取得一个DataSet
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="SqlTra">事务</param>
		public static System.Data.DataSet GetDataSetSql(TblStru Stru ,SqlTransaction SqlTra)
		{
			#region SQL语句
			// Unlike the transactional GetArrayListSql, this read takes no updlock hint.
			string sql = "select [规则ID],[规则名称],[规则表达式],[描述信息],[参数列表],[ISCOMPILE],[ASSEMBLY] from FLOWRULE ";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
		
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;
			System.Data.DataSet MyDataSet = new DataSet ();
			// Passes null as the table-name argument, whereas the connection-string overload
			// passes TblName.
			BaseDataHelper.ExecuteQueryOfSql(ref MyDataSet,CommandType.Text,sql,null,SqlTra,null,parameters);
			return MyDataSet;
		}
		#endregion

		#region ora的主要函数
		/// <summary>
		/// 根据任意字段获得DataReader,然后构造集合
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static System.Collections.ArrayList GetArrayListOra(TblStru Stru ,string ConnectionString)
		{
			#region SQL语句
			// Qualifies the quoted table name with ConfigInfo.ORACLE_DBOWNER and quotes each
			// column so the names are matched exactly as stored.
			string    sql     = "select  \"规则ID\",\"规则名称\",\"规则表达式\",\"描述信息\",\"参数列表\",\"ISCOMPILE\",\"ASSEMBLY\" from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;
			return FillArrayList(BaseDataHelper.ExecuteReaderOfOra(CommandType.Text,sql,ConnectionString,null,parameters),DataServerType.ORACLE);
		}

		/// <summary>
		/// 根据任意字段获得单个字段的值
		/// </summary>
		/// <param name="ReturnField">需要返回的字段</param>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static Object GetOneFieldOra(string ReturnField,TblStru Stru,string ConnectionString)
		{
			#region SQL语句
			// Places ReturnField verbatim, so Oracle callers pass a double-quoted column name
			// here.
			string    sql     = "select " + ReturnField + " from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
		
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters = Stru.Parameters;
			return BaseDataHelper.ExecuteScalarBaseOfOra(CommandType.Text,sql,ConnectionString,null,parameters);
		}

		/// <summary>
		/// 取得一个DataSet
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static System.Data.DataSet GetDataSetOra(TblStru Stru ,string ConnectionString)
		{
			#region SQL语句
			string sql = "select  \"规则ID\",\"规则名称\",\"规则表达式\",\"描述信息\",\"参数列表\",\"ISCOMPILE\",\"ASSEMBLY\" from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters =Stru.Parameters;
			// The DataSet starts as null and is passed by ref, so the method returns whatever
			// ExecuteQueryOfOra assigns; the SQL Server version creates one first.
			System.Data.DataSet MyDataSet =default(System.Data.DataSet);
			BaseDataHelper.ExecuteQueryOfOra(ref MyDataSet,CommandType.Text,sql,ConnectionString,null,TblName,parameters);

			return MyDataSet;
		}

		/// <summary>
		/// 根据任意字段获得DataReader,然后构造集合
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="Tra">oracle事务处理类</param>
		public static System.Collections.ArrayList GetArrayListOra(TblStru Stru ,OracleTransaction Tra)
		{
			#region SQL语句
			string    sql     = "select \"规则ID\",\"规则名称\",\"规则表达式\",\"描述信息\",\"参数列表\",\"ISCOMPILE\",\"ASSEMBLY\" from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
            
			// Appends FOR UPDATE only together with a where clause. A transactional read with no
			// condition returns all rows unlocked; with a condition, the matching rows stay locked
			// until the transaction ends.
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL + "  FOR  UPDATE";
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null)  parameters =Stru.Parameters;
			return FillArrayList(BaseDataHelper.ExecuteReaderOfOra(CommandType.Text,sql,null,Tra,parameters),DataServerType.ORACLE);
	      }

		/// <summary>
		/// 带事务，根据任意字段获得单个字段的值
		/// </summary>
		/// <param name="ReturnField">需要返回的字段</param>
		/// <param name="Stru">表结构 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		/// <param name="OraTra">oracle事务处理类</param>
		public static Object GetOneFieldOra(string ReturnField,TblStru Stru,string ConnectionString,OracleTransaction OraTra)
		{
			#region SQL语句
			string    sql     = "select " + ReturnField + " from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
		
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters = Stru.Parameters;
			return BaseDataHelper.ExecuteScalarBaseOfOra(CommandType.Text,sql,ConnectionString,OraTra,parameters);
		}

		/// <summary>
		/// 带事务，取得一个DataSet
		/// </summary>
		/// <param name="Stru">表结构 </param>
		/// <param name="OraTra">oracle事务处理类</param>
		public static System.Data.DataSet GetDataSetOra(TblStru Stru ,OracleTransaction OraTra)
		{
			#region SQL语句
			string sql = "select  \"规则ID\",\"规则名称\",\"规则表达式\",\"描述信息\",\"参数列表\",\"ISCOMPILE\",\"ASSEMBLY\" from \"" + ConfigInfo.ORACLE_DBOWNER + "\".\"FLOWRULE\"";
			if (Stru != null && Stru.ParameterSQL != null && Stru.ParameterSQL.Length > 0) sql += " where " + Stru.ParameterSQL;
			#endregion
			IDataParameter[] parameters = null;
			if (Stru != null) parameters =Stru.Parameters;
			System.Data.DataSet MyDataSet =default(System.Data.DataSet);
			// Adds no FOR UPDATE and passes a null table-name argument, as the SQL Server
			// transactional DataSet read does.
			BaseDataHelper.ExecuteQueryOfOra(ref MyDataSet,CommandType.Text,sql,null,OraTra,null,parameters);
			return MyDataSet;
		}
		#endregion

		#region 根据DataReader来构造ArrayList
		//根据DataReader来构造集合
		private static System.Collections.ArrayList FillArrayList(IDataReader Reader,DataServerType dbType)
		{
			// FillArrayList owns the reader: it reads to the end and closes it in finally, even
			// when a conversion throws.
			System.Collections.ArrayList TblArrayList = new System.Collections.ArrayList();
			try
			{
				while(Reader.Read())
				{
					// Creates each row through the protected constructor and records in
					// m_DataServerType which provider read it; the instance Delete overloads later
					// use that value.
					FLOWRULE TblTemp = new FLOWRULE();
					TblTemp.m_DataServerType = dbType; 

					// ToString turns DBNull into an empty string, so a null column loads as "". An
					// insert or update that includes such a column writes null back for "".
					TblTemp.m_GuiZeID=Reader["规则ID"].ToString();
					TblTemp.m_GuiZeMingCheng=Reader["规则名称"].ToString();
					TblTemp.m_GuiZeBiaoDaShi=Reader["规则表达式"].ToString();
					TblTemp.m_MiaoShuXinXi=Reader["描述信息"].ToString();
					TblTemp.m_CanShuLieBiao=Reader["参数列表"].ToString();
					TblTemp.m_ISCOMPILE=Reader["ISCOMPILE"].ToString();
					// Checks for DBNull first because casting DBNull to byte[] would throw; a null
					// column leaves m_ASSEMBLY null.
					if(Reader["ASSEMBLY"] !=System.DBNull.Value) TblTemp.m_ASSEMBLY=(byte[])Reader["ASSEMBLY"];

					TblArrayList.Add(TblTemp);
				}
			}
			catch
			{
				// Only rethrows; the finally block still closes the reader.
				throw;
			}
			finally
			{
				Reader.Close();
			}
			return  TblArrayList;
		}
		#endregion

		#region 类的成员函数
		/// <summary>
		/// 增加或修改数据库中字段数据的函数
		/// </summary>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public bool Save(string ConnectionString)
		{
			// Delegates with no transaction; Save(null, Tra) is the transactional form.
			return Save(ConnectionString,null);
		}

		/// <summary>
		/// 增加或修改数据库中字段数据的函数
		/// </summary>
		/// <param name="Tra">WebTransaction类型 </param>
		public bool Save(WebTransaction Tra)
		{
			return Save(null,Tra);
		}
		/// <summary>
		/// 增加或修改数据库中字段数据的函数
		/// </summary>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		/// <param name="Tra">WebTransaction类型 </param>
		public bool Save(string ConnectionString,WebTransaction Tra)
		{
			// Stays 0 when ConfigInfo.DATASERVER_TYPE is neither SQL nor ORACLE, so Save returns
			// false in that case.
			int affectNumber = 0;
			if (ConfigInfo.DATASERVER_TYPE == DataServerType.SQL)
			{
				if (isNewRecord)
				{
					// Generates a key only for a new row whose key is still null; a key the caller
					// supplied, including an empty string, is kept.
					if (m_GuiZeID == null)
					{
						//如果不是自动增加的整型主键,则获得下一个主键值
						if (BaseDataHelper.IsAotuAddColumSql(TblName,"规则ID",ConnectionString,Tra)==false)
						{
							// If 规则ID is not an identity column, the next value comes from
							// WebDataHelper.GetIntKeyNextValueSql, formatted with the current
							// culture. Otherwise the key stays null and InsertSql reads it back
							// after the insert.
							m_GuiZeID = WebDataHelper.GetIntKeyNextValueSql(TblName,"规则ID",ConnectionString,Tra).ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
						}
					}
					// Casts the WebTransaction's inner Tra to SqlTransaction, so it must belong to
					// a SQL Server connection.
					if (Tra == null)
						affectNumber = InsertSql(ConnectionString,null);
					else
						affectNumber = InsertSql(ConnectionString,(SqlTransaction)Tra.Tra);
				}
				else
				{
					if (Tra == null)
						affectNumber = UpdateOfSql(ConnectionString,null);
					else
						affectNumber = UpdateOfSql(ConnectionString,(SqlTransaction)Tra.Tra);
				}
			}
			if (ConfigInfo.DATASERVER_TYPE == DataServerType.ORACLE)
			{
				if (isNewRecord)
				{
					if (m_GuiZeID == null)
					{
						// Oracle uses a sequence for this table when IsHaveSequenceOra finds one,
						// and otherwise takes the next integer key from WebDataHelper.
						if(BaseDataHelper.IsHaveSequenceOra(TblName,ConnectionString,Tra))
						{
							m_GuiZeID = BaseDataHelper.GetSEQColumNextValueOra(TblName,ConnectionString,Tra).ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
						}
						else
						{
							if (m_GuiZeID == null)
							{
								m_GuiZeID = WebDataHelper.GetIntKeyNextValueOra(TblName,"规则ID",ConnectionString,Tra).ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
							}
						}
					}
					// InsertOfOra writes nothing and returns 0 if the key is still null or empty,
					// which makes Save return false.
					if (Tra == null)
						affectNumber = InsertOfOra(ConnectionString,null);
					else
						affectNumber = InsertOfOra(ConnectionString,(OracleTransaction)Tra.Tra);
				}
				else
				{
					if (Tra == null)
						affectNumber = UpdateOfOra(ConnectionString,null);
					else
						affectNumber = UpdateOfOra(ConnectionString,(OracleTransaction)Tra.Tra);
				}
			}
			// Clears m_isNewRecord whatever affectNumber is, so the next Save on this object takes
			// the update path.
			m_isNewRecord = false;
			// Success means exactly one affected row; zero or several rows give false.
			return affectNumber == 1;
		}
            

		/// <summary>
		/// 删除数据库中字段数据的函数
		/// </summary>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public bool Delete(string ConnectionString)
		{
			// A null or empty connection string throws here. m_GuiZeID.ToString() throws
			// NullReferenceException when the key is null, so the row must have a key.
			if (ConnectionString != null && ConnectionString.Length > 0)
				return WebDataHelper.DeleteBase(m_DataServerType,ConnectionString,TblName,"规则ID",m_GuiZeID.ToString(),null);
			else
				throw new System.ArgumentNullException("ConnectionString");
		}
		/// <summary>
		/// 删除数据库中字段数据的函数
		/// </summary>
		/// <param name="Tra">BaseTransaction类型 </param>
		public bool Delete(BaseTransaction Tra)
		{
			if (Tra == null) throw new System.ArgumentNullException("Tra");
			// Requires a non-null transaction; the server type comes from the row's
			// m_DataServerType, not from ConfigInfo.
			return WebDataHelper.DeleteBase(m_DataServerType,null,TblName,"规则ID",m_GuiZeID.ToString(),Tra);
		}
		/// <summary>
		/// 删除数据库中字段数据的函数
		/// </summary>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		/// <param name="Tra">BaseTransaction类型 </param>
		public bool Delete(string ConnectionString,BaseTransaction Tra)
		{
			// Performs no argument checks: the connection string or the transaction may be null,
			// and the key is read through GuiZeID, so a null key is passed on instead of throwing
			// here.
			return WebDataHelper.DeleteBase(m_DataServerType,ConnectionString,TblName,"规则ID",GuiZeID,Tra);
		}
		/// <summary>
		/// 根据主键的值删除数据库中字段的数据
		/// </summary>
		/// <param name="GuiZeIDValue">GuiZeID字段的值 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		/// <param name="Tra">BaseTransaction类型 </param>
		public static bool Delete(string GuiZeIDValue,string ConnectionString,BaseTransaction Tra)
		{
			// The static overloads have no row, so they pass no server type to DeleteBase.
			return WebDataHelper.DeleteBase(ConnectionString,TblName,"规则ID",GuiZeIDValue,Tra);
		}
		/// <summary>
		/// 根据主键的值删除数据库中字段的数据
		/// </summary>
		/// <param name="GuiZeIDValue">GuiZeID字段的值 </param>
		/// <param name="ConnectionString">数据库连接字符串 </param>
		public static bool Delete(string GuiZeIDValue,string ConnectionString)
		{
			return WebDataHelper.DeleteBase(ConnectionString,TblName,"规则ID",GuiZeIDValue,null);
		}
		#endregion

		#region 增加或修改数据库中字段数据的数据库操作函数

		/// <summary>
		/// 增加数据库中字段数据的SqlCommand,举例：parameters.Add("@Parm_Name",SqlDbType.Int).Value = Parm_Name
		/// </summary>
		private int InsertSql(string ConnectionString,SqlTransaction SqlTra)
		{
			// Both strings grow one column at a time and end with a trailing comma that is cut off
			// below. Example with only key 5 and name A set: insert into FLOWRULE ( [规则ID],
			// [规则名称])Values(@GuiZeID ,@GuiZeMingCheng ).
			string InsertStr = "insert into FLOWRULE (" ;
			string ValuesStr = "Values(";
			#region 根据字段的实际情况生成SqlCommand
			SqlCommand myCommand = new SqlCommand();
			try
			{

				// Leaves a null field out of the insert so the database default applies, and
				// writes an empty string as an explicit null. In both cases the flag of a non-null
				// field is cleared.
				if (m_GuiZeID != null)
				{
					if (m_GuiZeID.Length > 0)
					{
						InsertStr += " [规则ID],";
						ValuesStr += "@GuiZeID ,";
						myCommand.Parameters.Add("@GuiZeID",SqlDbType.Int).Value = m_GuiZeID;
					}
					else
					{
						InsertStr += "[规则ID] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[0] = false;
				}

				if (m_GuiZeMingCheng != null)
				{
					if (m_GuiZeMingCheng.Length > 0)
					{
						InsertStr += " [规则名称],";
						ValuesStr += "@GuiZeMingCheng ,";
						myCommand.Parameters.Add("@GuiZeMingCheng",SqlDbType.VarChar,256).Value = m_GuiZeMingCheng;
					}
					else
					{
						InsertStr += "[规则名称] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[1] = false;
				}

				if (m_GuiZeBiaoDaShi != null)
				{
					if (m_GuiZeBiaoDaShi.Length > 0)
					{
						InsertStr += " [规则表达式],";
						ValuesStr += "@GuiZeBiaoDaShi ,";
						myCommand.Parameters.Add("@GuiZeBiaoDaShi",SqlDbType.Text).Value = m_GuiZeBiaoDaShi;
					}
					else
					{
						InsertStr += "[规则表达式] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[2] = false;
				}

				if (m_MiaoShuXinXi != null)
				{
					if (m_MiaoShuXinXi.Length > 0)
					{
						InsertStr += " [描述信息],";
						ValuesStr += "@MiaoShuXinXi ,";
						myCommand.Parameters.Add("@MiaoShuXinXi",SqlDbType.VarChar,256).Value = m_MiaoShuXinXi;
					}
					else
					{
						InsertStr += "[描述信息] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[3] = false;
				}

				if (m_CanShuLieBiao != null)
				{
					if (m_CanShuLieBiao.Length > 0)
					{
						InsertStr += " [参数列表],";
						ValuesStr += "@CanShuLieBiao ,";
						myCommand.Parameters.Add("@CanShuLieBiao",SqlDbType.VarChar,256).Value = m_CanShuLieBiao;
					}
					else
					{
						InsertStr += "[参数列表] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[4] = false;
				}

				if (m_ISCOMPILE != null)
				{
					if (m_ISCOMPILE.Length > 0)
					{
						InsertStr += " [ISCOMPILE],";
						ValuesStr += "@ISCOMPILE ,";
						myCommand.Parameters.Add("@ISCOMPILE",SqlDbType.VarChar,1).Value = m_ISCOMPILE;
					}
					else
					{
						InsertStr += "[ISCOMPILE] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[5] = false;
				}

				if (m_ASSEMBLY != null)
				{
					if (m_ASSEMBLY.Length > 0)
					{
						InsertStr += " [ASSEMBLY],";
						ValuesStr += "@ASSEMBLY ,";
						myCommand.Parameters.Add("@ASSEMBLY",SqlDbType.Image).Value = m_ASSEMBLY;
					}
					else
					{
						InsertStr += "[ASSEMBLY] ,";
						ValuesStr += "null ,";
					}
					m_FieldFlag[6] = false;
				}

				// With no non-null field, no column was added and the text has no comma, so
				// nothing runs and 0 is returned.
				if (InsertStr.IndexOf(",",0) == -1) return 0;
				// Substring drops the trailing comma from each list before the parentheses are
				// closed.
				InsertStr = InsertStr.Substring(0,InsertStr.Length-1) + ")";
				InsertStr = InsertStr + ValuesStr.Substring(0,ValuesStr.Length-1) + ")";
				myCommand.CommandText = InsertStr;

				// With a key present, the insert runs as built. With a null key, which Save leaves
				// only for an identity column, GetAotuAddColValue runs the command, sets
				// resultValue through ref, and its return becomes the new key.
				int resultValue = 0;
				//m_GuiZeID不为null则直接执行,否则取自动增加列的值
				if (m_GuiZeID != null)
					resultValue = BaseDataHelper.ExecuteNonQueryOfSql(myCommand,ConnectionString,SqlTra);
				else//m_GuiZeID为null时的处理
				{
					m_GuiZeID = BaseDataHelper.GetAotuAddColValue(ref resultValue,ConnectionString,SqlTra,myCommand);

				}
				return resultValue;
			}
			finally
			{

				// Disposes the command whether or not execution throws.
				if (myCommand != null) myCommand.Dispose();
			}
			#endregion
		}

		/// <summary>
		/// 增加数据库中字段数据的OracleCommand
		/// </summary>
		private int InsertOfOra(string ConnectionString,OracleTransaction OraTra)
		{
			// Save fills the key from a sequence or the next-key helper before calling here, so
			// this check stops only rows whose key is still null or empty.
			if (m_GuiZeID == null || m_GuiZeID.Length == 0) return 0;
			string InsertStr = "insert into " + ConfigInfo.ORACLE_DBOWNER + ".FLOWRULE (" ;
			string ValuesStr = "Values(";
			#region 根据字段的实际情况生成OracleCommand

			OracleCommand myCommand = new OracleCommand();
			try
			{
 
				if (m_GuiZeID != null)
				{
					if (m_GuiZeID.Length > 0)
					{
						InsertStr += " \"规则ID\",";
						ValuesStr += ":pGuiZeID ,";
						// Oracle parameters use a colon prefix in the text and the bare name when
						// added; the key is bound as OracleType.Number from its string value.
						myCommand.Parameters.Add("pGuiZeID",OracleType.Number).Value = m_GuiZeID;
					}
					else
					{
						InsertStr += "\"规则ID\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[0] = false;
				}

				if (m_GuiZeMingCheng != null)
				{
					if (m_GuiZeMingCheng.Length > 0)
					{
						InsertStr += " \"规则名称\",";
						ValuesStr += ":pGuiZeMingCheng ,";
						myCommand.Parameters.Add("pGuiZeMingCheng",OracleType.VarChar,256).Value = m_GuiZeMingCheng;
					}
					else
					{
						InsertStr += "\"规则名称\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[1] = false;
				}

				if (m_GuiZeBiaoDaShi != null)
				{
					if (m_GuiZeBiaoDaShi.Length > 0)
					{
						InsertStr += " \"规则表达式\",";
						ValuesStr += ":pGuiZeBiaoDaShi ,";
						// Binds the rule expression as a CLOB and ASSEMBLY below as a BLOB,
						// matching their unlimited FieldLength.
						myCommand.Parameters.Add("pGuiZeBiaoDaShi",OracleType.Clob).Value = m_GuiZeBiaoDaShi;
					}
					else
					{
						InsertStr += "\"规则表达式\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[2] = false;
				}

				if (m_MiaoShuXinXi != null)
				{
					if (m_MiaoShuXinXi.Length > 0)
					{
						InsertStr += " \"描述信息\",";
						ValuesStr += ":pMiaoShuXinXi ,";
						myCommand.Parameters.Add("pMiaoShuXinXi",OracleType.VarChar,256).Value = m_MiaoShuXinXi;
					}
					else
					{
						InsertStr += "\"描述信息\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[3] = false;
				}

				if (m_CanShuLieBiao != null)
				{
					if (m_CanShuLieBiao.Length > 0)
					{
						InsertStr += " \"参数列表\",";
						ValuesStr += ":pCanShuLieBiao ,";
						myCommand.Parameters.Add("pCanShuLieBiao",OracleType.VarChar,256).Value = m_CanShuLieBiao;
					}
					else
					{
						InsertStr += "\"参数列表\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[4] = false;
				}

				if (m_ISCOMPILE != null)
				{
					if (m_ISCOMPILE.Length > 0)
					{
						InsertStr += " \"ISCOMPILE\",";
						ValuesStr += ":pISCOMPILE ,";
						myCommand.Parameters.Add("pISCOMPILE",OracleType.VarChar,1).Value = m_ISCOMPILE;
					}
					else
					{
						InsertStr += "\"ISCOMPILE\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[5] = false;
				}

				if (m_ASSEMBLY != null)
				{
					if (m_ASSEMBLY.Length > 0)
					{
						InsertStr += " \"ASSEMBLY\",";
						ValuesStr += ":pASSEMBLY ,";
						myCommand.Parameters.Add("pASSEMBLY",OracleType.Blob).Value = m_ASSEMBLY;
					}
					else
					{
						InsertStr += "\"ASSEMBLY\" ,";
						ValuesStr += " null ,";
					}
					m_FieldFlag[6] = false;
				}

				// Uses the same empty-insert check and trailing-comma trimming as InsertSql.
				if (InsertStr.IndexOf(",",0) == -1) return 0;
				InsertStr = InsertStr.Substring(0,InsertStr.Length-1) + ")";
				InsertStr = InsertStr + ValuesStr.Substring(0,ValuesStr.Length-1) + ")";
				myCommand.CommandText = InsertStr;
				return BaseDataHelper.ExecuteNonQueryOfOra(myCommand,ConnectionString,OraTra);
			}
			finally
			{

				if (myCommand != null) myCommand.Dispose();
			}
			#endregion
		}

		/// <summary>
		/// 修改数据库中字段数据的OracleCommand
		/// </summary>
		private int UpdateOfOra(string ConnectionString,OracleTransaction OraTra)
		{
			// The starting text contains no comma, so the comma check below detects an update with
			// no changed columns.
			string UpdateStr = "update " + ConfigInfo.ORACLE_DBOWNER + ".FLOWRULE Set";
			#region 根据字段的实际情况生成OracleCommand
			OracleCommand myCommand = new OracleCommand();
			try
			{

				// Writes a column only when its flag is set and its value is non-null. A field
				// assigned null keeps its stored database value, while an empty string sets the
				// column to null. Flag 0 is never raised in this class, so the key column is not
				// rewritten.
				if (m_GuiZeID != null && m_FieldFlag[0]==true)
				{
					if (m_GuiZeID.Length > 0)
					{
						UpdateStr += " \"规则ID\" = :pGuiZeID,";
						myCommand.Parameters.Add("pGuiZeID",OracleType.Number).Value = m_GuiZeID;
					}
					else
					{
						UpdateStr += "\"规则ID\" = null,";
					}
					m_FieldFlag[0] = false;
				}

				if (m_GuiZeMingCheng != null && m_FieldFlag[1]==true)
				{
					if (m_GuiZeMingCheng.Length > 0)
					{
						UpdateStr += " \"规则名称\" = :pGuiZeMingCheng,";
						myCommand.Parameters.Add("pGuiZeMingCheng",OracleType.VarChar,256).Value = m_GuiZeMingCheng;
					}
					else
					{
						UpdateStr += "\"规则名称\" = null,";
					}
					m_FieldFlag[1] = false;
				}

				if (m_GuiZeBiaoDaShi != null && m_FieldFlag[2]==true)
				{
					if (m_GuiZeBiaoDaShi.Length > 0)
					{
						UpdateStr += " \"规则表达式\" = :pGuiZeBiaoDaShi,";
						myCommand.Parameters.Add("pGuiZeBiaoDaShi",OracleType.Clob).Value = m_GuiZeBiaoDaShi;
					}
					else
					{
						UpdateStr += "\"规则表达式\" = null,";
					}
					m_FieldFlag[2] = false;
				}

				if (m_MiaoShuXinXi != null && m_FieldFlag[3]==true)
				{
					if (m_MiaoShuXinXi.Length > 0)
					{
						UpdateStr += " \"描述信息\" = :pMiaoShuXinXi,";
						myCommand.Parameters.Add("pMiaoShuXinXi",OracleType.VarChar,256).Value = m_MiaoShuXinXi;
					}
					else
					{
						UpdateStr += "\"描述信息\" = null,";
					}
					m_FieldFlag[3] = false;
				}

				if (m_CanShuLieBiao != null && m_FieldFlag[4]==true)
				{
					if (m_CanShuLieBiao.Length > 0)
					{
						UpdateStr += " \"参数列表\" = :pCanShuLieBiao,";
						myCommand.Parameters.Add("pCanShuLieBiao",OracleType.VarChar,256).Value = m_CanShuLieBiao;
					}
					else
					{
						UpdateStr += "\"参数列表\" = null,";
					}
					m_FieldFlag[4] = false;
				}

				if (m_ISCOMPILE != null && m_FieldFlag[5]==true)
				{
					if (m_ISCOMPILE.Length > 0)
					{
						UpdateStr += " \"ISCOMPILE\" = :pISCOMPILE,";
						myCommand.Parameters.Add("pISCOMPILE",OracleType.VarChar,1).Value = m_ISCOMPILE;
					}
					else
					{
						UpdateStr += "\"ISCOMPILE\" = null,";
					}
					m_FieldFlag[5] = false;
				}

				if (m_ASSEMBLY != null && m_FieldFlag[6]==true)
				{
					if (m_ASSEMBLY.Length > 0)
					{
						UpdateStr += " \"ASSEMBLY\" = :pASSEMBLY,";
						myCommand.Parameters.Add("pASSEMBLY",OracleType.Blob).Value = m_ASSEMBLY;
					}
					else
					{
						UpdateStr += "\"ASSEMBLY\" = null,";
					}
					m_FieldFlag[6] = false;
				}
				// With no flagged non-null field the text has no comma, so 0 is returned and Save
				// reports false.
				if (UpdateStr.IndexOf(",",0) == -1) return 0;
				UpdateStr = UpdateStr.Substring(0,UpdateStr.Length-1);
				// Locates the row by m_GuiZeID under its own parameter name, so the where value
				// does not clash with :pGuiZeID in the set list.
				UpdateStr = UpdateStr + " where \"规则ID\" = :pPKGuiZeID";
				// AddWithValue lets the provider infer the key's type from the string, unlike the
				// explicit Number type used for the set parameters.
				myCommand.Parameters.AddWithValue("pPKGuiZeID",m_GuiZeID);
				myCommand.CommandText = UpdateStr;
				return BaseDataHelper.ExecuteNonQueryOfOra(myCommand,ConnectionString,OraTra);
			}
			finally
			{

				if (myCommand != null) myCommand.Dispose();
			}
			#endregion
		}

		/// <summary>
		/// 修改数据库中字段数据的SqlCommand,举例：parameters.Add("@Parm_Name",SqlDbType.Int).Value = Parm_Name
		/// </summary>
		private int UpdateOfSql(string ConnectionString,SqlTransaction SqlTra)
		{
			// Mirrors UpdateOfOra with bracket quoting and @ parameters; the same rules decide
			// which columns are written.
			string UpdateStr = "update FLOWRULE Set";
			#region 根据字段的实际情况生成SqlCommand
			SqlCommand myCommand = new SqlCommand();
			try
			{

				if (m_GuiZeID != null && m_FieldFlag[0]==true)
				{
					if (m_GuiZeID.Length > 0)
					{
						UpdateStr += "  [规则ID] = @GuiZeID,";
						myCommand.Parameters.Add("@GuiZeID",SqlDbType.Int).Value = m_GuiZeID;
					}
					else
					{
						UpdateStr += "[规则ID] = null,";
					}
					m_FieldFlag[0] = false;
				}

				if (m_GuiZeMingCheng != null && m_FieldFlag[1]==true)
				{
					if (m_GuiZeMingCheng.Length > 0)
					{
						UpdateStr += "  [规则名称] = @GuiZeMingCheng,";
						myCommand.Parameters.Add("@GuiZeMingCheng",SqlDbType.VarChar,256).Value = m_GuiZeMingCheng;
					}
					else
					{
						UpdateStr += "[规则名称] = null,";
					}
					m_FieldFlag[1] = false;
				}

				if (m_GuiZeBiaoDaShi != null && m_FieldFlag[2]==true)
				{
					if (m_GuiZeBiaoDaShi.Length > 0)
					{
						UpdateStr += "  [规则表达式] = @GuiZeBiaoDaShi,";
						myCommand.Parameters.Add("@GuiZeBiaoDaShi",SqlDbType.Text).Value = m_GuiZeBiaoDaShi;
					}
					else
					{
						UpdateStr += "[规则表达式] = null,";
					}
					m_FieldFlag[2] = false;
				}

				if (m_MiaoShuXinXi != null && m_FieldFlag[3]==true)
				{
					if (m_MiaoShuXinXi.Length > 0)
					{
						UpdateStr += "  [描述信息] = @MiaoShuXinXi,";
						myCommand.Parameters.Add("@MiaoShuXinXi",SqlDbType.VarChar,256).Value = m_MiaoShuXinXi;
					}
					else
					{
						UpdateStr += "[描述信息] = null,";
					}
					m_FieldFlag[3] = false;
				}

				if (m_CanShuLieBiao != null && m_FieldFlag[4]==true)
				{
					if (m_CanShuLieBiao.Length > 0)
					{
						UpdateStr += "  [参数列表] = @CanShuLieBiao,";
						myCommand.Parameters.Add("@CanShuLieBiao",SqlDbType.VarChar,256).Value = m_CanShuLieBiao;
					}
					else
					{
						UpdateStr += "[参数列表] = null,";
					}
					m_FieldFlag[4] = false;
				}

				if (m_ISCOMPILE != null && m_FieldFlag[5]==true)
				{
					if (m_ISCOMPILE.Length > 0)
					{
						UpdateStr += "  [ISCOMPILE] = @ISCOMPILE,";
						myCommand.Parameters.Add("@ISCOMPILE",SqlDbType.VarChar,1).Value = m_ISCOMPILE;
					}
					else
					{
						UpdateStr += "[ISCOMPILE] = null,";
					}
					m_FieldFlag[5] = false;
				}

				if (m_ASSEMBLY != null && m_FieldFlag[6]==true)
				{
					if (m_ASSEMBLY.Length > 0)
					{
						UpdateStr += "  [ASSEMBLY] = @ASSEMBLY,";
						myCommand.Parameters.Add("@ASSEMBLY",SqlDbType.Image).Value = m_ASSEMBLY;
					}
					else
					{
						UpdateStr += "[ASSEMBLY] = null,";
					}
					m_FieldFlag[6] = false;
				}
				if (UpdateStr.IndexOf(",",0) == -1) return 0;
				UpdateStr = UpdateStr.Substring(0,UpdateStr.Length-1);
				// Example with only the name changed: update FLOWRULE Set  [规则名称] =
				// @GuiZeMingCheng where [规则ID] = @pK_GuiZeID.
				UpdateStr = UpdateStr + " where [规则ID] = @pK_GuiZeID";
				myCommand.Parameters.AddWithValue("@pK_GuiZeID",m_GuiZeID);
				myCommand.CommandText = UpdateStr;
				return BaseDataHelper.ExecuteNonQueryOfSql(myCommand,ConnectionString,SqlTra);
			}
			finally
			{

				if (myCommand != null) myCommand.Dispose();
			}
			#endregion
		}
		#endregion

		#region 表结构的查询条件类
		/// <summary>
		/// 表结构,用于构造查询条件
		/// </summary>
		public class TblStru : WebBaseTable.TblStru
		{
			//类的私有成员
			private string m_GuiZeID                                                 ;
			/// <summary>
			/// Condition fields cover the key and four string columns, so the rule expression and
			/// ASSEMBLY cannot be used as conditions through this class.
			/// </summary>
			private string m_GuiZeMingCheng                                          ;
			private string m_MiaoShuXinXi                                            ;
			private string m_CanShuLieBiao                                           ;
			private string m_ISCOMPILE                                               ;

			public TblStru()
			{
			}

			/// <summary>
			/// Passes the server type to the base class; the setters below hand m_DataServerType to
			/// the condition builder, so it decides the quoting style.
			/// </summary>
			public TblStru(DataServerType dbType):base(dbType)
			{
			}

			[TblFieldStruAttribute("REALNAME=规则ID,CodeName=GuiZeID,AdoCode=3,CodeType=INT,IsCanNull=False,IsDBKey=True,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=0,DefauleValue=,Remark=规则ID(主键)")]
			public string GuiZeID
			{
				get
				{
					return m_GuiZeID;
				}
				set
				{
					m_GuiZeID = value;
					// Each assignment appends a condition to m_Sql through
					// BaseTblStruHelper.GetQuerySqlOfStringField and replaces nothing, so
					// assigning the same property twice adds two conditions. The key also goes
					// through the string-field helper.
					m_Sql += BaseTblStruHelper.GetQuerySqlOfStringField(this,m_DataServerType,"规则ID",value);
				}
			}

			[TblFieldStruAttribute("REALNAME=规则名称,CodeName=GuiZeMingCheng,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=规则名称")]
			public string GuiZeMingCheng
			{
				get
				{
					return m_GuiZeMingCheng;
				}
				set
				{
					m_GuiZeMingCheng = value;
					// Appends the same way as GuiZeID; the stored field only feeds the getter and
					// does not change text already appended.
					m_Sql += BaseTblStruHelper.GetQuerySqlOfStringField(this,m_DataServerType,"规则名称",value);
				}
			}

			[TblFieldStruAttribute("REALNAME=描述信息,CodeName=MiaoShuXinXi,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=错误信息")]
			public string MiaoShuXinXi
			{
				get
				{
					return m_MiaoShuXinXi;
				}
				set
				{
					m_MiaoShuXinXi = value;
					m_Sql += BaseTblStruHelper.GetQuerySqlOfStringField(this,m_DataServerType,"描述信息",value);
				}
			}

			[TblFieldStruAttribute("REALNAME=参数列表,CodeName=CanShuLieBiao,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=256,DefauleValue=,Remark=")]
			public string CanShuLieBiao
			{
				get
				{
					return m_CanShuLieBiao;
				}
				set
				{
					m_CanShuLieBiao = value;
					m_Sql += BaseTblStruHelper.GetQuerySqlOfStringField(this,m_DataServerType,"参数列表",value);
				}
			}

			[TblFieldStruAttribute("REALNAME=ISCOMPILE,CodeName=ISCOMPILE,AdoCode=129,CodeType=STRING,IsCanNull=True,IsDBKey=False,IsIdentity=False,IsUnique=False,IsIndex=False,FieldLength=1,DefauleValue=,Remark=是否编译")]
			public string ISCOMPILE
			{
				get
				{
					return m_ISCOMPILE;
				}
				set
				{
					m_ISCOMPILE = value;
					m_Sql += BaseTblStruHelper.GetQuerySqlOfStringField(this,m_DataServerType,"ISCOMPILE",value);
				}
			}
		}
		#endregion
	}
}
