// Stand-in for Prism (Prism.Mvvm.BindableBase): no Prism package is served here.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Prism.Mvvm
{
    /// <summary>
    /// Raises PropertyChanged for the property named by an expression such as () => Name.
    /// </summary>
    [Serializable]
    public abstract class BindableBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var name = ((MemberExpression)propertyExpression.Body).Member.Name;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
