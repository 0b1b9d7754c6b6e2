// Stand-in for the phone: launches the app's MainLauncher activity as Android does (OnCreate, OnStart, OnResume
// on the UI thread; the push service hands the app its device token), runs the UI thread's main looper, sends Appearing and Disappearing as the Forms renderers
// do when the shown page changes, and turns typed commands into the touches a user would make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Rg.Plugins.Popup.Services;
using SellaFen.Server;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace SellaFen.AndroidHost
{
	// A command that finds nothing to act on (not a fault of the app).
	public class HostException : Exception
	{
		public HostException(string message) : base(message) { }
	}

	public class AndroidHostApp
	{
		readonly HeadlessLooper looper = HeadlessPlatform.MainLooper;
		readonly ManualResetEventSlim worked = new ManualResetEventSlim();
		readonly List<Page> shown = new List<Page>();
		Thread ui_thread;
		volatile bool stopping;
		global::Android.App.Activity activity;
		bool started_server, set_facebook_graph, set_google_userinfo;

		static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);

		// The first exception the app let through on the UI thread (on a phone: the app closes).
		public Exception Crash { get; private set; }

		public void Start()
		{
			Type launcher = FindLauncherActivity() ?? throw new HostException("No activity marked MainLauncher in the app's assemblies.");
			if (Environment.GetEnvironmentVariable("SELLAFEN_BACKEND") == null)
				StartServer();
			HeadlessPlatform.OpenedUris.Clear();
			Acr.UserDialogs.UserDialogs.Instance.HideLoading();
			ui_thread = new Thread(UiLoop) { IsBackground = true, Name = "main" };
			ui_thread.Start();
			Run(() =>
			{
				activity = (global::Android.App.Activity)Activator.CreateInstance(launcher);
				activity.PerformCreate(null);
				global::Firebase.Messaging.FirebaseMessaging.DeliverToken(activity);
				activity.PerformStart();
				activity.PerformResume();
			});
			WaitIdle();
		}

		public void Stop()
		{
			if (Crash == null)
				Run(() =>
				{
					activity.PerformPause();
					activity.PerformStop();
				});
			stopping = true;
			ui_thread.Join();
			HeadlessPlatform.CloseAll();
			if (started_server)
			{
				BackendServer.Stop();
				Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", null);
				if (set_facebook_graph)
					Environment.SetEnvironmentVariable("SELLAFEN_FACEBOOK_GRAPH", null);
				if (set_google_userinfo)
					Environment.SetEnvironmentVariable("SELLAFEN_GOOGLE_USERINFO", null);
			}
		}

		void StartServer()
		{
			string server = BackendServer.Start(0);
			Environment.SetEnvironmentVariable("SELLAFEN_BACKEND", server);
			// the sign-in providers' profile lookups go to the server's stand-ins for them, unless set
			set_facebook_graph = SetUnset("SELLAFEN_FACEBOOK_GRAPH", server + "facebook/");
			set_google_userinfo = SetUnset("SELLAFEN_GOOGLE_USERINFO", server + "google/userinfo");
			started_server = true;
		}

		static bool SetUnset(string name, string value)
		{
			if (Environment.GetEnvironmentVariable(name) != null)
				return false;
			Environment.SetEnvironmentVariable(name, value);
			return true;
		}

		// The Android head: the activity type marked [Activity(MainLauncher = true)], in the loaded assemblies or beside the host.
		static Type FindLauncherActivity()
		{
			IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
				assemblies = assemblies.Append(Load(file));
			return assemblies.Where(a => a != null && !a.IsDynamic).SelectMany(Types).FirstOrDefault(t => t.CustomAttributes.Any(a =>
				a.AttributeType.Name == "ActivityAttribute" && a.NamedArguments.Any(n => n.MemberName == "MainLauncher" && Equals(n.TypedValue.Value, true))));
		}

		static Assembly Load(string file)
		{
			try
			{
				string name = AssemblyName.GetAssemblyName(file).Name;
				return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name) ?? Assembly.LoadFrom(file);
			}
			catch (BadImageFormatException) { return null; }
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}

		// The UI thread: runs the main looper; after each piece of work, shows the page changes.
		void UiLoop()
		{
			while (!stopping)
			{
				try
				{
					if (looper.RunOne(TimeSpan.FromMilliseconds(100)))
						ShowPages();
				}
				catch (Exception e)
				{
					Crashed(e);
				}
				worked.Set();
			}
		}

		void Crashed(Exception e)
		{
			if (Crash != null)
				return;
			Crash = e;
			Console.Error.WriteLine("The app crashed: " + e);
		}

		// As a renderer does: Appearing for each page that comes on screen, Disappearing for each that leaves, once each time.
		void ShowPages()
		{
			while (true)
			{
				List<Page> now = ScreenReader.PageChain().Concat(ScreenReader.Popups()).ToList();
				foreach (Page page in now)
					page.IsPlatformEnabled = true;
				Page gone = shown.LastOrDefault(p => !now.Contains(p));
				if (gone != null)
				{
					shown.Remove(gone);
					((IPageController)gone).SendDisappearing();
					continue;
				}
				Page come = now.FirstOrDefault(p => !shown.Contains(p));
				if (come == null)
					return;
				shown.Add(come);
				((IPageController)come).SendAppearing();
			}
		}

		// Runs on the UI thread and waits for it. An exception of the app is a crash.
		public T Run<T>(Func<T> func)
		{
			if (Crash != null)
				throw new InvalidOperationException("The app has crashed.", Crash);
			if (looper.IsMainThread)
				return func();
			T result = default;
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				looper.Post(() =>
				{
					try { result = func(); }
					catch (Exception e) { error = e is TargetInvocationException t ? t.InnerException : e; }
					finally { done.Set(); }
				});
				done.Wait();
			}
			if (error is HostException)
				throw error;
			if (error != null)
			{
				Crashed(error);
				throw new InvalidOperationException("The app crashed.", error);
			}
			return result;
		}

		public void Run(Action action) => Run(() => { action(); return true; });

		// Runs the looper until it has nothing queued and the app's async work begun on it has ended (or waits on a dialog).
		public void WaitIdle()
		{
			DateTime until = DateTime.UtcNow + IdleTimeout;
			while (!Run(() => { ShowPages(); return looper.Pending == 0 && (looper.Operations == 0 || HeadlessPlatform.Dialog != null); }) && DateTime.UtcNow < until)
				worked.Wait(10);
		}

		public string Screen()
		{
			WaitIdle();
			return Run(() => ScreenReader.Text(ScreenReader.Read()));
		}

		// Waits until the screen text meets the condition, running the looper meanwhile; answers that screen.
		public string WaitFor(Func<string, bool> onScreen, TimeSpan timeout)
		{
			DateTime until = DateTime.UtcNow + timeout;
			while (true)
			{
				worked.Reset();
				string screen = Screen();
				if (onScreen(screen))
					return screen;
				if (DateTime.UtcNow > until)
					throw new TimeoutException("The screen did not show what was waited for. It shows:" + Environment.NewLine + screen);
				worked.Wait(100);
			}
		}

		// Finds what is on screen by its text, x:Name or AutomationId (exact, then any case, then a part of it) and acts on it.
		void Act(string what, string name, Func<ScreenItem, bool> kind, Action<ScreenItem> act)
		{
			WaitIdle();
			Run(() =>
			{
				List<ScreenItem> items = ScreenReader.Read().Where(kind).ToList();
				ScreenItem item = items.FirstOrDefault(i => Names(i).Any(n => n == name))
					?? items.FirstOrDefault(i => Names(i).Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
					?? items.FirstOrDefault(i => Names(i).Any(n => n.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0))
					?? throw new HostException("No " + what + " \"" + name + "\" on screen.");
				act(item);
			});
			WaitIdle();
		}

		static IEnumerable<string> Names(ScreenItem item)
		{
			var names = new List<string> { item.Line };
			if (item.Line != null && item.Line.StartsWith("- "))
				names.AddRange(item.Line.Substring(2).Split(new[] { " | " }, StringSplitOptions.None));
			switch (item.Element)
			{
				case Label label:
					names.Add(ScreenReader.LabelText(label));
					names.AddRange(label.FormattedText?.Spans.Select(s => s.Text) ?? Enumerable.Empty<string>());
					break;
				case Button button: names.Add(button.Text); break;
				case Page page: names.Add(page.Title); break;
				case Entry entry: names.Add(entry.Placeholder); break;
				case Editor editor: names.Add(editor.Placeholder); break;
				case Picker picker: names.Add(picker.Title); break;
				case RadioButton radio: names.Add(radio.Content?.ToString()); break;
			}
			if (item.Element is Element element)
				names.AddRange(new[] { element.StyleId, element.AutomationId });
			return names.Where(n => !string.IsNullOrEmpty(n));
		}

		public void Tap(string name) => Act("thing to tap", name, i => i.Element is Element && !(i.Element is Page) || i.Element is global::Android.App.Notification, item =>
		{
			switch (item.Element)
			{
				case global::Android.App.Notification notification:
					AndroidX.Core.App.NotificationManagerCompat.Tap(notification);
					return;
				case Button button:
					((IButtonController)button).SendClicked();
					return;
				case RadioButton radio:
					radio.IsChecked = true;
					return;
				case CheckBox check:
					check.IsChecked = !check.IsChecked;
					return;
			}
			var label = item.Element as Label;
			Span span = label?.FormattedText?.Spans.FirstOrDefault(s => s.Text == name && s.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
			if (span != null)
			{
				foreach (TapGestureRecognizer tap in span.GestureRecognizers.OfType<TapGestureRecognizer>())
					tap.SendTapped(label);
				return;
			}
			for (Element e = item.Element as Element; e != null && e != item.List; e = e.Parent)
			{
				if (e is View view && view.IsEnabled && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
				{
					foreach (TapGestureRecognizer tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
						tap.SendTapped(view);
					return;
				}
				if (e.GetType().GetProperty("IsChecked")?.PropertyType == typeof(bool))
				{
					PropertyInfo isChecked = e.GetType().GetProperty("IsChecked");
					isChecked.SetValue(e, e.GetType().Name.Contains("Radio") || !(bool)isChecked.GetValue(e));
					return;
				}
			}
			if (item.List != null)
				SelectRow(item);
			else
				throw new HostException("\"" + name + "\" is on screen but does nothing when tapped.");
		});

		public void Select(string row) => Act("list row", row, i => i.List != null && i.Line != null, SelectRow);

		static void SelectRow(ScreenItem item)
		{
			if (item.List is ListView list)
			{
				var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
				int index = rows.GetGlobalIndexOfItem(item.Row);
				list.NotifyRowTapped(index, rows[index]);
			}
			else if (item.List is SelectableItemsView view && view.SelectionMode == SelectionMode.Single)
				view.SelectedItem = item.Row;
			else if (item.List is SelectableItemsView multiple && multiple.SelectionMode == SelectionMode.Multiple)
				multiple.SelectedItems.Add(item.Row);
		}

		public void Type(string entry, string text)
		{
			if (Run(() => HeadlessPlatform.Dialog is PromptArguments))
				Run(() => HeadlessPlatform.PromptText = text);
			else
				TypeInto(entry, text);
		}

		void TypeInto(string entry, string text) => Act("entry", entry, i => i.Element is InputView, item => ((InputView)item.Element).Text = text);

		// Presses the keyboard's return key in an entry.
		public void Enter(string entry) => Act("entry", entry, i => i.Element is InputView, item =>
		{
			switch (item.Element)
			{
				case Entry e: e.SendCompleted(); break;
				case Editor e: e.SendCompleted(); break;
			}
		});

		public void Pick(string picker, string choice) => Act("picker", picker, i => i.Element is Picker, item =>
		{
			var p = (Picker)item.Element;
			int index = p.Items.IndexOf(choice);
			if (index < 0)
				index = p.Items.ToList().FindIndex(i => string.Equals(i, choice, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				throw new HostException("The picker \"" + picker + "\" has no \"" + choice + "\" (it has: " + string.Join(", ", p.Items) + ").");
			p.SelectedIndex = index;
		});

		// As a phone does: the picker's renderer is tapped, its dialog's spinners turned to the date, then "OK" pressed.
		public void Date(string picker, DateTime date) => Act("date picker", picker, i => i.Element is DatePicker, item =>
		{
			var renderer = Registrar.Registered.GetHandlerForObject<DatePickerRenderer>(item.Element, activity);
			renderer.SetElement((DatePicker)item.Element);
			renderer.Control.PerformClick();
			var dialog = Com.Dramero.SpinnerDatePicker.DatePickerDialogObject.Of(global::Android.App.Dialog.ShownDialogs.Last());
			dialog.UpdateDate(date.Year, date.Month - 1, date.Day);
			dialog.ClickPositive();
		});

		public void Tab(string title) => Act("tab", title, i => i.Element is Page && i.Line.StartsWith("tab: "), item =>
		{
			var page = (Page)item.Element;
			((TabbedPage)page.Parent).CurrentPage = page;
		});

		// Opens the flyout (the menu button of the navigation bar).
		public void Menu()
		{
			WaitIdle();
			Run(() =>
			{
				FlyoutPage flyout = ScreenReader.PageChain().OfType<FlyoutPage>().LastOrDefault() ?? throw new HostException("This page has no menu.");
				flyout.IsPresented = true;
			});
			WaitIdle();
		}

		// The back key: closes the dialog, the popup or the menu, else the pages handle it. False if nothing did.
		public bool Back()
		{
			WaitIdle();
			bool handled = Run(() =>
			{
				if (HeadlessPlatform.Dialog != null)
					return HeadlessPlatform.Answer(null);
				Page popup = ScreenReader.Popups().LastOrDefault();
				if (popup != null)
				{
					if (!popup.SendBackButtonPressed())
						PopupNavigation.Instance.PopAsync();
					return true;
				}
				FlyoutPage flyout = ScreenReader.PageChain().OfType<FlyoutPage>().LastOrDefault(f => f.IsPresented);
				if (flyout != null)
				{
					flyout.IsPresented = false;
					return true;
				}
				Page root = Application.Current?.MainPage;
				if (root != null && root.Navigation.ModalStack.Count > 0)
				{
					Page modal = root.Navigation.ModalStack.Last();
					if (!modal.SendBackButtonPressed())
						root.Navigation.PopModalAsync();
					return true;
				}
				return root?.SendBackButtonPressed() ?? false;
			});
			WaitIdle();
			return handled;
		}

		// The push service delivers a message to the app: its title and the link it opens.
		public void Push(string title, string link) =>
			Run(() => global::Firebase.Messaging.FirebaseMessaging.Deliver(new Dictionary<string, string> { ["title"] = title, ["target_url"] = link }));

		// Presses a button of the alert or action sheet on screen.
		public void Answer(string button)
		{
			WaitIdle();
			Run(() =>
			{
				if (!HeadlessPlatform.Answer(button))
					throw new HostException("No dialog button \"" + button + "\" on screen.");
			});
			WaitIdle();
		}

		// One typed command (tap, type, enter, pick, select, tab, menu, back, answer, date, push, screen); answers the screen after it.
		public string Command(string line)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			string first = rest, second = "";
			if (rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0)
			{
				first = rest.Substring(1, rest.IndexOf('"', 1) - 1);
				second = rest.Substring(rest.IndexOf('"', 1) + 1).Trim();
			}
			else if (rest.IndexOf(' ') > 0)
			{
				first = rest.Substring(0, rest.IndexOf(' '));
				second = rest.Substring(rest.IndexOf(' ') + 1);
			}
			string name = rest.StartsWith("\"") ? first : rest;
			switch (verb)
			{
				case "tap": Tap(name); break;
				case "select": Select(name); break;
				case "tab": Tab(name); break;
				case "answer": Answer(name); break;
				case "enter": Enter(name); break;
				case "type": Type(first, second); break;
				case "pick": Pick(first, second); break;
				case "date": Date(first, DateTime.ParseExact(second, "yyyy-MM-dd", CultureInfo.InvariantCulture)); break;
				case "push": Push(first, second); break;
				case "menu": Menu(); break;
				case "back":
					if (!Back())
						throw new HostException("Nothing to go back to.");
					break;
				case "screen": break;
				default: throw new HostException("Commands: tap, type, enter, pick, select, tab, menu, back, answer, date, push, screen, quit.");
			}
			return Screen();
		}
	}
}
