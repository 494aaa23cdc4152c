using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using App;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Xaml.XamlResourceId("NorveTor.src.NorveTor.Xaml.SynchronisationPage.xaml", "src/NorveTor/Xaml/SynchronisationPage.xaml", typeof(NorveTor.Xaml.SynchronisationPage))]

namespace NorveTor.Xaml
{
	public class SynchronisationPage : MyContentPage {
		private bool isSyncing;
		private bool hasSynchronized;
		private List<SynchronisationPage.MenuItem> menuItems;
		private bool syncProducts;
		private bool syncDossiers;
		private bool syncUsers;
		private bool syncPdf;
		private bool loopUntilItWorks;
		private bool isFullSync;
		private QuestionStep diagFlux;
		private StateTracker state;
		private List<FormFactory.Question> answeredQuestions;
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")] private ActivityIndicator activityIndicator;
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")] private MyListView listView;
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")] private MyButtonInsidePadding continueButton;
		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")] private MyButtonInsidePadding retryButton;

		public SynchronisationPage() {
			this.InitializeComponent();
			this.EnableBackButtonOverride = true;
			this.CustomBackButtonAction = new Action(this.NavigateBack);
		}

		public SynchronisationPage(bool pSynchroUsers,
			bool pSynchroProduits,
			bool pSynchroDC,
			bool pLoopUntilItWorks = false) : this() {
			this.syncProducts = pSynchroProduits;
			this.syncDossiers = pSynchroDC;
			this.syncUsers = pSynchroUsers;
			this.loopUntilItWorks = pLoopUntilItWorks;
			this.BuildMenu();
		}

		public SynchronisationPage(QuestionStep diagFlux,
			StateTracker state,
			List<FormFactory.Question> answeredQuestions,
			bool pSynchroPDF,
			bool pSynchroDC) : this() {
			this.diagFlux = diagFlux;
			this.answeredQuestions = answeredQuestions;
			this.state = state;
			this.syncProducts = false;
			this.syncDossiers = pSynchroDC;
			this.syncUsers = pSynchroPDF;
			this.syncPdf = pSynchroPDF == true;
			this.BuildMenu();
		}

		private void BuildMenu() {
			this.isFullSync = this.syncProducts && this.syncDossiers && this.syncUsers && !this.syncPdf;
			this.menuItems = new List<MenuItem>();
			if (this.syncUsers) {
				this.menuItems.Add(new MenuItem(StringResources.a(173201), StringResources.a(173207), StringResources.a(173216)));
			}

			if (this.syncProducts) {
				this.menuItems.Add(new MenuItem(StringResources.a(150537), StringResources.a(173130), StringResources.a(173216)));
			}

			if (this.syncDossiers) {
				this.menuItems.Add(new MenuItem(StringResources.a(173168), StringResources.a(173175), StringResources.a(173216)));
			}

			if (this.syncPdf) {
				this.menuItems.Add(new MenuItem(StringResources.a(173156), StringResources.a(173080), StringResources.a(173216)));
			}

			this.listView.ItemsSource = this.menuItems;
			if (this.isFullSync || !this.syncDossiers) {
				this.Title = StringResources.a(173069);
			} else {
				this.Title = StringResources.a(173103);
			}
		}

		protected override void OnAppearing() {
			base.OnAppearing();
			if (!this.hasSynchronized) {
				this.hasSynchronized = true;
				this.Synchronize();
			}
		}

		private async void Synchronize() {
			bool flag = true;
			this.isSyncing = true;
			this.activityIndicator.IsRunning = true;
			this.continueButton.IsVisible = false;
			this.retryButton.IsVisible = false;
			if (this.syncUsers) {
				flag = await MainApp.GetInstance().SelectUserAsync(this);
				this.refreshImg(StringResources.a(173201), flag);
			}

			if (flag && this.syncProducts) {
				flag = await MainApp.GetInstance().SynchronizeDataAsync(this);
				this.refreshImg(StringResources.a(150537), flag);
			}

			if (flag && this.syncDossiers) {
				if (MainApp.GetInstance().accountType == global::App.StringTable.ConfigText31) {
					this.refreshImg(StringResources.a(173168), true);
				} else {
					flag = await DossierSyncService.Instance.ValidateSessionAsync(this);
					this.refreshImg(StringResources.a(173168), flag);
				}
			}

			if (flag && this.syncPdf) {
				DossierSyncService service = DossierSyncService.Instance;
				int count = this.diagFlux.Session.Dossier.IdServerDC;
				flag = await service.RegisterDeviceAsync(this, count.ToString(),
					this.diagFlux.Session.GetFieldKindText((RecordState) ConstantProvider.c(539)));
				this.refreshImg(StringResources.a(173156), flag);
			}

			if (this.isFullSync) {
				AccountHelper.SetOptInFlag(flag);
				if (flag == false) {
					MainApp.GetInstance().ShowStartPage(false);
				}
			}

			this.activityIndicator.IsRunning = false;
			this.continueButton.IsVisible = flag;
			this.retryButton.IsVisible = !flag;
			this.isSyncing = false;
		}

		public void refreshImg(string type, bool result) {
			foreach (MenuItem current in this.menuItems) {
				if (!current.Type.Equals(type)) {
					continue;
				}

				if (result) {
					current.ImageName = StringResources.a(173512);
					current.isValid = true;
				} else {
					current.ImageName = StringResources.a(173564);
					current.isValid = false;
				}

				current.done = true;
			}
		}

		public void OnContinuer(object sender, EventArgs args) {
			if (this.state != null) {
				if (this.diagFlux.GetOrder() == ConstantProvider.c(5)) {
					base.Navigation.PushAsync(new AnswersPageChap4(this.diagFlux, this.answeredQuestions));
				} else {
					base.Navigation.PushAsync(new AnswersPageChap8(this.diagFlux, this.state, this.answeredQuestions));
				}
			} else if (this.isFullSync) {
				MainApp.GetInstance().SetMainPage(new TutorialPage((NorveTor.Internal.EState) ConstantProvider.c(756), null));
			} else {
				base.Navigation.PopAsync();
			}
		}

		public void OnRetry(object sender, EventArgs args) {
			this.Synchronize();
		}

		private async void NavigateBack() {
			if (!this.isSyncing && !this.loopUntilItWorks) {
				await base.Navigation.PopAsync(true);
			}
		}

		[GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
		private void InitializeComponent() {
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SynchronisationPage));
			this.listView = NameScopeExtensions.FindByName<MyListView>(this,
				StringResources.a(173545));
			this.continueButton = NameScopeExtensions.FindByName<MyButtonInsidePadding>(this,
				StringResources.a(174569));
			this.retryButton = NameScopeExtensions.FindByName<MyButtonInsidePadding>(this,
				StringResources.a(173542));
			this.activityIndicator = NameScopeExtensions.FindByName<ActivityIndicator>(this,
				StringResources.a(173458));
		}

		public class MenuItem : INotifyPropertyChanged
		{
			private string text;
			public string _img;
			private string type;
			public bool done;
			public bool isValid;

			public string Text {
				get { return this.text; }
				set { this.text = value; }
			}

			public string ImageName {
				get =>
					this._img; set {
					this._img = value;
					PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
					if (propertyChangedEventHandler == null) {
						return;
					}

					propertyChangedEventHandler(this, new
						PropertyChangedEventArgs(StringResources.a(173448)));
				}
			}

			public string Type {
				get { return this.type; }
				set { this.type = value; }
			}

			public event PropertyChangedEventHandler PropertyChanged;

			public MenuItem(string type, string txt, string img) {
				this.Type = type;
				this.Text = txt;
				this.ImageName = img;
				this.done = false;
			}

			public string Image {
				get { return this.ImageName; }
			}
		}
	}
}
