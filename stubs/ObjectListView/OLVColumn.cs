// Stands in for the ObjectListView library; it is not that library. Only what the editor calls is here.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A column whose cell value is read from the row's model: AspectGetter when set, otherwise
    /// the public property or parameterless method named by AspectName.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            this.IsEditable = true;
        }

        public string AspectName { get; set; }
        public Func<object, object> AspectGetter { get; set; }

        /// <summary>
        /// Returns an int index into the list's SmallImageList; -1 draws no image.
        /// </summary>
        public Func<object, object> ImageGetter { get; set; }

        /// <summary>
        /// Draws this column's cells; null means a plain BaseRenderer.
        /// </summary>
        public BaseRenderer Renderer { get; set; }

        public bool IsEditable { get; set; }

        /// <summary>
        /// Only for the last column: it takes whatever width the others leave.
        /// </summary>
        public bool FillsFreeSpace { get; set; }

        public object GetValue( object model )
        {
            if ( this.AspectGetter != null )
            {
                return this.AspectGetter( model );
            }
            if ( model == null || String.IsNullOrEmpty( this.AspectName ) )
            {
                return null;
            }
            PropertyInfo property = model.GetType().GetProperty( this.AspectName );
            if ( property != null )
            {
                return property.GetValue( model, null );
            }
            MethodInfo method = model.GetType().GetMethod( this.AspectName, Type.EmptyTypes );
            return method == null ? null : method.Invoke( model, null );
        }

        public string GetStringValue( object model )
        {
            object value = this.GetValue( model );
            return value == null ? "" : value.ToString();
        }

        public int GetImage( object model )
        {
            object image = this.ImageGetter == null ? null : this.ImageGetter( model );
            return image is int ? (int)image : -1;
        }
    }

    /// <summary>
    /// One row: the model it shows and, in a tree, its depth.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        internal int Depth;

        public OLVListItem( object model )
        {
            this.RowObject = model;
        }

        public object RowObject { get; private set; }
    }
}
