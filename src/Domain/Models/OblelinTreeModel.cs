/*
 * Holds one node of a field-grouped tree, with every property stored through ViewModelBase's
 * GetValue and SetValue. ListGroupbyOblelinTree builds these nodes: top nodes keep Parent null,
 * child nodes point back to their parent, and each node it makes gets an empty Children
 * collection.
 */
using System.Collections.ObjectModel;
using HSUCF.WPF.Core;

namespace OBLELIN.Domain.Models
{
    /// <summary>
    /// 按字段分组的树节点：Field 为分组字段名，Value 为该字段的值
    /// </summary>
    public class OblelinTreeModel : ViewModelBase
    {
        /// <summary>
        /// 分组字段名
        /// </summary>
        public string Field
        {
            // Tells the levels apart: parent nodes carry the parent field's name, and children
            // carry the child field's name.
            get { return GetValue(() => Field); }
            set { SetValue(() => Field, value); }
        }

        /// <summary>
        /// 字段值
        /// </summary>
        public string Value
        {
            get { return GetValue(() => Value); }
            set { SetValue(() => Value, value); }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name
        {
            get { return GetValue(() => Name); }
            set { SetValue(() => Name, value); }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        public OblelinTreeModel Parent
        {
            get { return GetValue(() => Parent); }
            set { SetValue(() => Parent, value); }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<OblelinTreeModel> Children
        {
            get { return GetValue(() => Children); }
            set { SetValue(() => Children, value); }
        }
    }
}
