// Stand-in for the phone's screen: reads what a Forms Android renderer would draw (the top popup, else the
// page shown through flyout, navigation and tabbed pages) as lines of text, each line with the element
// behind it, so that the host's commands can find what the user touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SellaFen.AndroidHost
{
	public class ScreenItem
	{
		public string Line;
		public object Element;   // a View, tab Page, list row's Cell/View, or notification
		public object List;      // ListView or ItemsView of a row
		public object Row;       // the row's item
	}

	public static class ScreenReader
	{
		static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> item_views = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
		static readonly ConditionalWeakTable<CarouselView, object> scrolling = new ConditionalWeakTable<CarouselView, object>();

		// The popup stack, bottom first.
		public static IList<Page> Popups()
		{
			return PopupNavigation.Instance.PopupStack.Cast<Page>().ToList();
		}

		// Pages on screen, outermost first: the top modal page or the main page, through its containers.
		public static List<Page> PageChain()
		{
			var chain = new List<Page>();
			Page page = Application.Current?.MainPage;
			if (page != null && page.Navigation.ModalStack.Count > 0)
				page = page.Navigation.ModalStack.Last();
			while (page != null)
			{
				chain.Add(page);
				if (page is FlyoutPage flyout)
				{
					chain.Add(flyout.Flyout);
					page = flyout.Detail;
				}
				else if (page is NavigationPage navigation)
					page = navigation.CurrentPage;
				else if (page is TabbedPage tabbed)
					page = tabbed.CurrentPage;
				else
					page = null;
			}
			return chain;
		}

		public static List<ScreenItem> Read()
		{
			var items = new List<ScreenItem>();
			List<Page> chain = PageChain();
			Page popup = Popups().LastOrDefault();
			FlyoutPage presented = chain.OfType<FlyoutPage>().LastOrDefault(f => f.IsPresented);
			if (popup != null)
			{
				Add(items, "== popup ==", popup);
				Walk(popup, items);
			}
			else if (presented != null)
			{
				Add(items, "== menu: " + presented.Flyout.Title + " ==", presented.Flyout);
				Walk(presented.Flyout, items);
			}
			else if (chain.Count > 0)
				ReadPage(chain, items);
			object dialog = Xamarin.Forms.Platform.Android.HeadlessPlatform.Dialog;
			if (dialog is AlertArguments alert)
				Add(items, "alert: " + alert.Title + " | " + alert.Message + " " + Buttons(alert.Accept, alert.Cancel), alert);
			if (dialog is ActionSheetArguments sheet)
				Add(items, "action sheet: " + sheet.Title + " " + Buttons((sheet.Buttons ?? new string[0]).Concat(new[] { sheet.Destruction, sheet.Cancel }).ToArray()), sheet);
			if (dialog is PromptArguments prompt)
				Add(items, "prompt: " + prompt.Title + " | " + prompt.Message + " entry \"" + prompt.Placeholder + "\": " + Xamarin.Forms.Platform.Android.HeadlessPlatform.PromptText + " " + Buttons(prompt.Accept, prompt.Cancel), prompt);
			var loading = UserDialogs.LoadingText;
			if (loading != null)
				Add(items, "loading: " + loading, null);
			foreach (global::Android.App.Notification notification in AndroidX.Core.App.NotificationManagerCompat.Posted)
				Add(items, "notification: " + notification.Title, notification);
			lock (Xamarin.Forms.Platform.Android.HeadlessPlatform.OpenedUris)
				foreach (Uri uri in Xamarin.Forms.Platform.Android.HeadlessPlatform.OpenedUris)
					Add(items, "opened: " + uri, null);
			return items;
		}

		public static string Text(List<ScreenItem> items) => string.Join(Environment.NewLine, items.Where(i => i.Line != null).Select(i => i.Line)) + Environment.NewLine;

		static string Buttons(params string[] buttons) => string.Concat(buttons.Where(b => b != null).Select(b => "[" + b + "]"));

		static void ReadPage(List<Page> chain, List<ScreenItem> items)
		{
			Page page = chain.Last();
			NavigationPage navigation = chain.OfType<NavigationPage>().LastOrDefault();
			Page barPage = navigation?.CurrentPage ?? page;
			View titleView = NavigationPage.GetTitleView(barPage);
			string back = navigation != null && navigation.StackDepth > 1 && NavigationPage.GetHasBackButton(barPage) ? "< " : "";
			string menu = chain.OfType<FlyoutPage>().Any() ? "[menu] " : "";
			if (titleView != null)
			{
				var bar = new List<ScreenItem>();
				Walk(titleView, bar);
				items.Add(new ScreenItem { Line = "== " + menu + back + string.Join("  ", bar.Select(i => i.Line)) + " ==", Element = barPage });
				items.AddRange(bar.Select(i => new ScreenItem { Line = null, Element = i.Element, List = i.List, Row = i.Row }));
			}
			else
				Add(items, "== " + menu + back + (barPage.Title ?? page.Title) + " ==", barPage);
			foreach (TabbedPage tabbed in chain.OfType<TabbedPage>())
				foreach (Page tab in tabbed.Children)
					Add(items, "tab: " + (tab == tabbed.CurrentPage ? "*" + tab.Title + "*" : tab.Title), tab);
			Walk(page, items);
		}

		static void Add(List<ScreenItem> items, string line, object element) => items.Add(new ScreenItem { Line = line, Element = element });

		static void Walk(Element element, List<ScreenItem> items)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return;
			if (element is ContentPage content)
			{
				if (content.Content != null)
					Walk(content.Content, items);
				return;
			}
			if (element is ListView list)
			{
				ReadList(list, items);
				return;
			}
			if (element is ItemsView itemsView)
			{
				ReadItems(itemsView, items);
				return;
			}
			string line = Describe(element);
			if (line != null)
				Add(items, line, element);
			if (element is ILayoutController layout && !(element is CheckBox || HasCheck(element)))
				foreach (Element child in layout.Children)
					Walk(child, items);
		}

		static bool HasCheck(Element element) => element.GetType().GetProperty("IsChecked")?.PropertyType == typeof(bool);

		public static string Describe(Element element)
		{
			switch (element)
			{
				case Label label:
					string text = LabelText(label);
					return string.IsNullOrEmpty(text) ? null : text;
				case Button button:
					return "[" + button.Text + "]";
				case Entry entry:
					return "entry \"" + (entry.Placeholder ?? entry.StyleId) + "\": " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text);
				case Editor editor:
					return "editor \"" + (editor.Placeholder ?? editor.StyleId) + "\": " + editor.Text;
				case Picker picker:
					return "picker \"" + (picker.Title ?? picker.StyleId) + "\": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "");
				case DatePicker date:
					return "date \"" + date.StyleId + "\": " + date.Date.ToString("yyyy-MM-dd");
				case CheckBox check:
					return (check.IsChecked ? "[x] " : "[ ] ") + check.StyleId;
				case RadioButton radio:
					return (radio.IsChecked ? "(o) " : "( ) ") + (radio.Content ?? radio.Value);
			}
			if (HasCheck(element))
			{
				bool isChecked = (bool)element.GetType().GetProperty("IsChecked").GetValue(element);
				return (isChecked ? "[x] " : "[ ] ") + (element.GetType().GetProperty("Text")?.GetValue(element) ?? element.StyleId);
			}
			return null;
		}

		public static string LabelText(Label label) =>
			label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

		/// <summary>
		/// Only the templated rows are read, so a ListView's Header and Footer, which the Forms
		/// Android renderer draws, give no lines here.
		/// </summary>
		static void ReadList(ListView list, List<ScreenItem> items)
		{
			var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			for (int i = 0; i < templated.Count; i++)
				AddRow(items, list, templated[i], templated[i].BindingContext);
		}

		static void AddRow(List<ScreenItem> items, object list, Element row, object item)
		{
			var parts = new List<ScreenItem>();
			switch (row)
			{
				case ViewCell cell:
					if (cell.View != null)
						Walk(cell.View, parts);
					break;
				case View view:
					Walk(view, parts);
					break;
			}
			string line = string.Join(" | ", parts.Select(p => p.Line).Where(l => !string.IsNullOrEmpty(l))).Replace("\r\n", "\n").Replace("\n", " | ");
			items.Add(new ScreenItem { Line = "- " + (line.Length > 0 ? line : item?.ToString()), Element = row, List = list, Row = item });
			foreach (ScreenItem part in parts.Where(p => p.Element != null))
				items.Add(new ScreenItem { Line = null, Element = part.Element, List = list, Row = item });
		}

		/// <summary>
		/// A CollectionView's Header and Footer give no lines here, though the Forms renderer draws
		/// them.
		/// </summary>
		static void ReadItems(ItemsView view, List<ScreenItem> items)
		{
			List<object> source = view.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			if (view is CarouselView carousel)
			{
				// As the renderer does: a scroll request moves the carousel to the item asked for.
				if (!scrolling.TryGetValue(carousel, out _))
				{
					scrolling.Add(carousel, null);
					carousel.ScrollToRequested += (sender, e) => carousel.Position = e.Mode == ScrollToMode.Position ? e.Index : carousel.ItemsSource.Cast<object>().ToList().IndexOf(e.Item);
				}
				source = source.Skip(carousel.Position).Take(1).ToList();
			}
			// Only an EmptyView that is a string gives a line here, while Forms also draws an
			// EmptyView that is a View or comes from EmptyViewTemplate.
			if (source.Count == 0 && view.EmptyView is string empty)
				Add(items, empty, view);
			foreach (object item in source)
				AddRow(items, view, ItemView(view, item), item);
		}

		// The view a renderer would create for one item of a CollectionView or CarouselView.
		static View ItemView(ItemsView view, object item)
		{
			// Each item keeps one view for as long as the ItemsView lives, where the Android
			// renderer recycles a few views across the rows it scrolls through.
			Dictionary<object, View> views = item_views.GetOrCreateValue(view);
			if (views.TryGetValue(item, out View made))
				return made;
			DataTemplate template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, view) : view.ItemTemplate;
			made = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
			made.BindingContext = item;
			made.Parent = view;
			views[item] = made;
			return made;
		}
	}
}
