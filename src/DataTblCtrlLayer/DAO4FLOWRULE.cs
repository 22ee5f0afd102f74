/*
 * Ties a FLOWRULE entity and a database handler to EntityHandler without adding members.
 */
using System.Data.SqlTypes;
using RaltetecEbp.ORM.Common;
using RaltetecEbp.QuickDataBase;

namespace MelveTec.DataTblCtrlLayer
{
	public class DAO4FLOWRULE : EntityHandler<FLOWRULE>
	{
		public DAO4FLOWRULE(FLOWRULE entity, IDataBaseHandler handler) : base(entity, handler){}
	}
}
