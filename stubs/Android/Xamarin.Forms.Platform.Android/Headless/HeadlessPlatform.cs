// Stand-in for the Xamarin.Forms Android platform layer, without Android: Install (called by Forms.Init) gives
// Xamarin.Forms.Core its platform services, device info and system styles, keeps the addresses handed to the
// phone, and keeps the alerts, action sheets and prompts the pages ask for until the phone's user answers them.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public static class HeadlessPlatform
	{
		static readonly object subscriber = new object();
		static readonly List<object> dialogs = new List<object>();
		static bool installed;

		public static HeadlessLooper MainLooper { get; private set; } = new HeadlessLooper();

		// Addresses handed to the phone (Device.OpenUri), oldest first.
		public static List<Uri> OpenedUris { get; } = new List<Uri>();

		// The text typed into the prompt on top.
		public static string PromptText { get; set; }

		// The alert, action sheet or prompt on top (AlertArguments, ActionSheetArguments or PromptArguments), or null.
		public static object Dialog
		{
			get { lock (dialogs) return dialogs.LastOrDefault(); }
		}

		public static void Install()
		{
			if (installed)
				return;
			installed = true;
			Device.PlatformServices = new HeadlessPlatformServices();
			Device.Info = new HeadlessDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
			MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, "Xamarin.SendAlert", (page, args) => Show(args));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, "Xamarin.ShowActionSheet", (page, args) => Show(args));
			MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, "Xamarin.SendPrompt", (page, args) => Show(args));
		}

		static void Show(object dialog)
		{
			lock (dialogs)
				dialogs.Add(dialog);
		}

		// Presses a button of the top dialog; null cancels it as the back key does (an alert answers false, an action sheet or prompt null).
		public static bool Answer(string button)
		{
			object dialog = Dialog;
			if (dialog is AlertArguments alert)
			{
				if (button != null && button != alert.Accept && button != alert.Cancel)
					return false;
				Close(dialog);
				alert.SetResult(button != null && button == alert.Accept);
				return true;
			}
			if (dialog is ActionSheetArguments sheet)
			{
				if (button != null && button != sheet.Cancel && button != sheet.Destruction && !(sheet.Buttons ?? new string[0]).Contains(button))
					return false;
				Close(dialog);
				sheet.SetResult(button);
				return true;
			}
			if (dialog is PromptArguments prompt)
			{
				if (button != null && button != prompt.Accept && button != prompt.Cancel)
					return false;
				Close(dialog);
				prompt.SetResult(button != null && button == prompt.Accept ? PromptText ?? prompt.InitialValue ?? "" : null);
				PromptText = null;
				return true;
			}
			return false;
		}

		// The app's process has ended: its dialogs go with it, as if cancelled, and so does its main looper with
		// the work still waiting on it (a later start gets a new one).
		public static void CloseAll()
		{
			while (Dialog != null)
				Answer(null);
			PromptText = null;
			MainLooper = new HeadlessLooper();
		}

		static void Close(object dialog)
		{
			lock (dialogs)
				dialogs.Remove(dialog);
		}
	}
}
