/*
 * Lists the stored client files and lets the user reorder them with a picker. Tapping an entry
 * either applies its answers to the shared client state or duplicates it. Duplication goes through
 * a tutorial page that later opens the creation page. The list is loaded from the database each
 * time the page appears. Sorting reads that loaded list and does nothing before the first load
 * completes.
 */
using App;
using System;
using System.Collections.Generic;
using System.Linq;
using NorveTor.Internal;
using NorveTor.Public;
using Xamarin.Forms;

namespace NorveTor.Xaml
{
	public partial class DossierClientFiltrePage : MyContentPage
	{
		/// <summary>
		/// Stays null until the first OnAppearing finishes; sorting depends on this list.
		/// </summary>
		private List<DossierClientWithReponses> dossiers;

		public DossierClientFiltrePage(bool dupliquerDossier)
		{
			InitializeComponent();
			Picker wherePicker = this.ci;
			wherePicker.Items.Add(StringResources.a(169891));
			wherePicker.Items.Add(StringResources.a(169754));
			wherePicker.Items.Add(StringResources.a(169790));
			wherePicker.Items.Add(StringResources.a(169849));
			wherePicker.Items.Add(StringResources.a(169907));
			// The index is set before the change handler is attached, so this initial choice does
			// not trigger a sort.
			wherePicker.SelectedIndex = ConstantProvider.c(1);
			// Any change of sort choice reorders the list from the current selection.
			wherePicker.SelectedIndexChanged += new EventHandler(delegate
			{
				SortDossiers();
			});
			aa.ItemTapped += new EventHandler<ItemTappedEventArgs>(delegate (object obj, ItemTappedEventArgs args)
			{
				DossierClientWithReponses d = args.Item as DossierClientWithReponses;
				// Without duplication the tapped file's answers go into the shared client state
				// and no page is pushed.
				if (!dupliquerDossier)
				{
					MainApp.GetInstance().clientState.ApplyResponses(d.getDossierClient(), ConstantProvider.c(2) != 0);
					MainApp.GetInstance().RunOnMainThread(null);
					return;
				}
				// The full data is loaded before the copy is built. The creation page opens only
				// when the tutorial page invokes the callback.
				d.loadFromDatabase();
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
			// Each appearance shows the database order again; the picker's current choice is
			// applied only after it next changes.
			this.dossiers = await Init_App.databaseConfig.getDossiersClientsAsync();
			this.aa.ItemsSource = this.dossiers;
		}

		/// <summary>
		/// Shows the loaded files in the order of the picked entry: last change first, then by
		/// name, town, appliance type or appliance model. The loaded list itself is not changed.
		/// </summary>
		private void SortDossiers()
		{
			if (this.dossiers == null)
				return;
			IEnumerable<DossierClientWithReponses> sorted;
			// For example, index 2 sorts by town in ascending order. Index 0, or -1 when nothing
			// is selected, falls to newest-first.
			switch (this.ci.SelectedIndex)
			{
				case 1:
					sorted = this.dossiers.OrderBy(d => d.NomPrenom);
					break;
				case 2:
					sorted = this.dossiers.OrderBy(d => d.VilleInstallationOrVille);
					break;
				case 3:
					sorted = this.dossiers.OrderBy(d => d.TypeAppareilName);
					break;
				case 4:
					sorted = this.dossiers.OrderBy(d => d.NomModeleAppareil);
					break;
				default:
					sorted = this.dossiers.OrderByDescending(d => d.DthModification);
					break;
			}
			// OrderBy is stable, so entries with equal keys keep their loaded order.
			this.aa.ItemsSource = sorted.ToList();
		}
	}
}
