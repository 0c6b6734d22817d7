/*
 * Main borderless window that hosts the endpoint navigator and three content panes, each paired
 * with its own view model, plus a tray view. The constructor builds the controls, routes
 * mouse-down from every child to the form's caption-drag handler, wires the view models, and then
 * initializes the endpoint provider singleton. Pane switches are published as events on the
 * subject declared in the designer part. Close and minimize both hide the form to the tray; only
 * Exit actually closes it.
 */
using System;
using System.Windows.Forms;
using NexusUeDesktop.events;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
	public partial class ViewManageEndpointDialog : Form, IView
	{
		private ViewModelManageEndpointDialog selfVM;

		private ViewModelEndpointNavigator navigatorVM;

		private ViewModelAboutInfo aboutVM;

		private ViewModelDetailedEndpointInfo detailedVM;

		private ViewModelNoEndpointIndication noEndpointVM;

		private ViewTray tray;

		private ViewModelTray trayVM;

		public ViewManageEndpointDialog()
		{
			InitializeComponent();

			// Must follow InitializeComponent, since the child controls do not exist before it;
			// this lets any pane drag the window, not just the form's own top strip.
			viewEndpointNavigator1.SetDragHandler(new MouseEventHandler(ViewManageEndpointDialog_MouseDown));
			AboutInfoView.SetDragHandler(new MouseEventHandler(ViewManageEndpointDialog_MouseDown));
			DetailedEndpointInfoView.SetDragHandler(new MouseEventHandler(ViewManageEndpointDialog_MouseDown));
			NoEndpointIndicationView.SetDragHandler(new MouseEventHandler(ViewManageEndpointDialog_MouseDown));

			InitiateBindState();

			// Runs only after every view model has been created and bound.
			NocEndpointProvider.GetInstance().Initialize();
		}

		/// <summary>
		/// Application.Run shows the form even when loading the endpoints already sent it to the
		/// tray, so it is hidden again once shown.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// ShowInTaskbar is false only after Minimize has run, which is how a tray-only start
			// is detected.
			if (!ShowInTaskbar)
			{
				this.Visible = false;
			}
		}

		public void BindViewModel(IViewModel vm)
		{
			((ViewModelManageEndpointDialog)vm).VMEventSource.Subscribe(new Action<IViewEvent>(OnVmEvent));
		}

		public void OnVmEvent(IViewEvent evt)
		{
		}

		/// <summary>
		/// Each view model receives both this form and its own view, and each view is given its
		/// view model back, so both directions are set before the form is shown.
		/// </summary>
		private void InitiateBindState()
		{
			selfVM = new ViewModelManageEndpointDialog();
			BindViewModel(selfVM);
			selfVM.BindView(this);

			navigatorVM = new ViewModelEndpointNavigator(this, viewEndpointNavigator1);
			viewEndpointNavigator1.SetVm(navigatorVM);

			aboutVM = new ViewModelAboutInfo(this, AboutInfoView);
			AboutInfoView.SetVm(aboutVM);

			detailedVM = new ViewModelDetailedEndpointInfo(this, DetailedEndpointInfoView);
			DetailedEndpointInfoView.SetVm(detailedVM);

			noEndpointVM = new ViewModelNoEndpointIndication(this, NoEndpointIndicationView);
			NoEndpointIndicationView.SetVm(noEndpointVM);

			tray = new ViewTray();
			trayVM = new ViewModelTray(this, tray);
			tray.SetVm(trayVM);
		}

		public void ShowAboutInfo()
		{
			mainFormEventSource.OnNext(new MainShowAboutInfoEvent());
		}

		/// <summary>
		/// Expects an EndpointSelectedEvent; any other event type throws on the cast.
		/// </summary>
		public void ShowDetailedEndpointInfo(IEndpointEvent evt)
		{
			EndpointSelectedEvent selectedEvent = (EndpointSelectedEvent)evt;
			mainFormEventSource.OnNext(new MainShowDetailedInfoEvent(selectedEvent.cfg));
		}

		public void ShowNoEndpointIndication()
		{
			mainFormEventSource.OnNext(new MainShowNoEndpointIndicationEvent());
		}

		/// <summary>
		/// Closing hides to the tray instead of ending the program.
		/// </summary>
		internal void OnCloseClicked()
		{
			Minimize();
		}

		internal void OnMinimizeClicked()
		{
			Minimize();
		}

		internal void Exit()
		{
			Close();
		}

		internal void Minimize()
		{
			// Removing the taskbar entry and hiding the window leaves the tray as the only way
			// back, through Restore.
			ShowInTaskbar = false;
			WindowState = FormWindowState.Minimized;
			this.Visible = false;
		}

		internal void DeleteConfirmed()
		{
			detailedVM.DeleteConfirmed();
		}

		/// <summary>
		/// ShowDialog blocks until the confirmation closes. A form shown modally is not disposed on
		/// close, so it is disposed explicitly afterwards.
		/// </summary>
		internal void ShowDeleteConfirmation(string endpointName)
		{
			ViewDeleteConfirmation confirmationView = new ViewDeleteConfirmation();
			ViewModelDeleteConfirmation confirmationVM = new ViewModelDeleteConfirmation(this, confirmationView);
			confirmationView.SetVm(confirmationVM);
			confirmationView.SetEndpointDisplayName(endpointName);
			confirmationView.ShowDialog();
			confirmationView.Dispose();
		}

		internal void Restore()
		{
			// Restore reverses Minimize: it makes the window visible, returns it to the taskbar
			// and sets the normal window state.
			this.Visible = true;
			ShowInTaskbar = true;
			WindowState = FormWindowState.Normal;
		}
	}
}
