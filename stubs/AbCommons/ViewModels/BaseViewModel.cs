// Stand-in for the AbCommons library, which can't be had: the base of the view models.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AbCommons.ViewModels
{
	/// <summary>
	/// Base view model that tells the view when a property has changed.
	/// </summary>
	public class BaseViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged for the given property.
		/// </summary>
		protected void InvokePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Sets the field and raises PropertyChanged for the calling property.
		/// </summary>
		protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			field = value;
			InvokePropertyChanged(propertyName);
		}
	}
}
