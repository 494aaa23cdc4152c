using App;
using System;
using System.Collections.Generic;
using NorveTor.Internal;
using NorveTor.Public;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
	public partial class DossierClientFiltrePage : MyContentPage
	{
		/// <summary>
		/// Refilled on every OnAppearing, so returning to this page shows the current stored files.
		/// </summary>
		private List<DossierClientWithReponses> dossiers;

		public DossierClientFiltrePage(bool dupliquerDossier)
		{
			InitializeComponent();
			// The five picker entries are added in a fixed order, so a selected index means the
			// same choice each time.
			Picker wherePicker = this.ci;
			wherePicker.Items.Add(StringResources.a(169891));
			wherePicker.Items.Add(StringResources.a(169754));
			wherePicker.Items.Add(StringResources.a(169790));
			wherePicker.Items.Add(StringResources.a(169849));
			wherePicker.Items.Add(StringResources.a(169907));
			wherePicker.SelectedIndex = ConstantProvider.c(1);
			// Any change of sort choice hands the whole page to Holder027.a, which works from the
			// current selection.
			wherePicker.SelectedIndexChanged += new EventHandler(delegate
			{
				Holder027.a(this);
			});
			aa.ItemTapped += new EventHandler<ItemTappedEventArgs>(delegate (object obj, ItemTappedEventArgs args)
			{
				DossierClientWithReponses d = args.Item as DossierClientWithReponses;
				if (!dupliquerDossier)
				{
					Holder155.a().fcd.b(Holder028.a(d), ConstantProvider.c(2) != 0);
					Holder155.a().i(null);
					return;
				}
				// In duplicate mode the tutorial is shown first; the copy page only opens when the
				// tutorial calls back.
				ama.a(d);
				Action callback = delegate
				{
					base.Navigation.PushAsync(new DossierClientCreationPage(new DossierClient(d), ConstantProvider.c(1) != 0));
				};
				base.Navigation.PushAsync(new TutorialPage(EState.DupliquerDossier, callback));
			});
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The list is replaced only after the await completes, so it may show older items for
			// a moment.
			this.dossiers = await Holder036.a();
			this.aa.ItemsSource = this.dossiers;
		}
	}
}
