// Stand-in for the outside library HSUCF.WPF.Core: one stored value per property, keyed by the
// property the expression names; PropertyChanged is raised when a value changes.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace HSUCF.WPF.Core
{
    public class ViewModelBase : ObservableObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            object value;
            return _values.TryGetValue(PropertyName(property), out value) ? (T)value : default(T);
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            var name = PropertyName(property);
            object old;
            if (_values.TryGetValue(name, out old) && Equals(old, value))
                return;
            _values[name] = value;
            RaisePropertyChanged(name);
        }
    }
}
