// Stand-in for Xamarin.Forms.Platform.Android.ElementChangedEventArgs<TElement>: the element a
// renderer now renders.
using System;

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement newElement)
		{
			NewElement = newElement;
		}

		public TElement NewElement { get; }
	}
}
