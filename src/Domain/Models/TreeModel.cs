/*
 * Holds one node of a selectable tree: a value, a display name, children and a selection flag,
 * each kept through ViewModelBase's GetValue and SetValue. Unlike OblelinTreeModel it has no
 * Parent link, so a node cannot reach its parent.
 */
using System.Collections.ObjectModel;
using HSUCF.WPF.Core;

namespace OBLELIN.Domain.Models
{
    /// <summary>
    /// 交易类别树节点（交易市场 → 证券类别）
    /// </summary>
    public class TreeModel : ViewModelBase
    {
        /// <summary>
        /// 节点值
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
        /// 子节点
        /// </summary>
        public ObservableCollection<TreeModel> Children
        {
            get { return GetValue(() => Children); }
            set { SetValue(() => Children, value); }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            // Each node keeps its own flag; nothing here passes it on to children.
            get { return GetValue(() => IsSelected); }
            set { SetValue(() => IsSelected, value); }
        }
    }
}
