/*
 * Base class for view models that raise INotifyPropertyChanged. One overload raises a single name,
 * and the other raises several names in the order given.
 */
using System.ComponentModel;

namespace QualeNia.ViewModel
{
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target applies NonSerialized to the compiler-generated backing field, so
        /// subscribers are not serialized with the object.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps the null check and the call on one delegate, even if a
            // subscriber detaches in between.
            var handler = this.PropertyChanged;
            if ( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
        
        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            // A null array throws; an empty one raises nothing.
            if ( propertyNames == null )
            {
                throw new System.ArgumentNullException( "propertyNames" );
            }

            foreach ( var name in propertyNames )
            {
                this.RaisePropertyChanged( name );
            }
        }
    }
}
