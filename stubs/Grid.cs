// Stand-in for the grid types of a licensed third-party grid package that is not served here: a
// data-bound grid control that holds its bound columns, and the bound column component. It draws
// nothing.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>
	/// A grid control that holds the columns bound to its data source.
	/// </summary>
	public class GridDataBoundGrid : Control
	{
		private ArrayList _gridBoundColumns = new ArrayList();

		/// <summary>
		/// The grid's <see cref="GridBoundColumn"/>s.
		/// </summary>
		public ArrayList GridBoundColumns
		{
			get { return _gridBoundColumns; }
		}
	}

	/// <summary>
	/// A column of a <see cref="GridDataBoundGrid"/>, bound to one column of the data source.
	/// </summary>
	public class GridBoundColumn : Component
	{
		private string _mappingName = "";

		/// <summary>
		/// The name of the data source's column.
		/// </summary>
		public string MappingName
		{
			get { return _mappingName; }
			set { _mappingName = value; }
		}
	}
}
