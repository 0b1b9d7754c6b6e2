// Stand-in for Xamarin.Forms.Platform.Android.ElementChangedEventArgs<TElement>: the element a
// renderer had and the one it now renders.
using System;

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }

		public TElement NewElement { get; }
	}
}
