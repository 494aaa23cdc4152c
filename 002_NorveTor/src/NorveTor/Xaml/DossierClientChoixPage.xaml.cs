/*
 * Shows a menu of client-file choices and routes each tapped row either to another page or to
 * reloading the current file. The constructor wires the list and the settings image. OnAppearing
 * rebuilds the rows every time the page shows, and runs startup work only on the first display. A
 * shared flag blocks further taps until the page pushed by the previous choice has finished its
 * navigation task.
 */
using System;
using System.Collections.Generic;
using NorveTor.Public;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorveTor.Xaml
{
	public
		partial class DossierClientChoixPage : NoNavigationContentPage
	{
		private void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Ignores taps while an earlier choice is still being handled; the navigating branches
			// clear the flag only once their push task completes.
			if( prDossierClient )
				return;

			prDossierClient = true;

			switch((e.Item as Item).Choice)
			{
				case Item.Enum_CHOIX.NOUVEAU_DOSSIER:
					Navigation.PushAsync( new DossierClientCreationPage(null, false), true ).
					ContinueWith( t => { prDossierClient = false; } );
					break;

				case Item.Enum_CHOIX.DERNIER_DOSSIER:
					// Reuses the file read in OnAppearing; no page is pushed here, so the flag is
					// reset at once.
					global::App.MainApp.GetInstance().clientState.ApplyResponses( myDossierClient, true );
					global::App.MainApp.GetInstance().RunOnMainThread( null );
					prDossierClient = false;
					break;

				case Item.Enum_CHOIX.REPRENDRE_DOSSIER:
					// The resume and duplicate choices open the same filter page and differ only
					// by this bool, false here and true below.
					Navigation.PushAsync( new DossierClientFiltrePage(false), true ).
					ContinueWith( t  => { prDossierClient = false; } );
					break;

				case Item.Enum_CHOIX.DUPLIQUER_DOSSIER:
					Navigation.PushAsync( new DossierClientFiltrePage (true), true ).
					ContinueWith( t  => { prDossierClient = false; } );
					break;

			}
		}

		/// <summary>
		/// Stays true until the first OnAppearing has run the startup calls.
		/// </summary>
		bool premierAffichage = true;

		bool prDossierClient = false;

		/// <summary>
		/// Holds the current file from the latest OnAppearing; only the last-file choice reads it.
		/// </summary>
		DossierClient myDossierClient = null;

		async void OnTap()
		{
			await global::App.MainApp.GetInstance().MainPage.Navigation.PushAsync( new ParametreUserPage() );
		}

		public DossierClientChoixPage()
		{
			InitializeComponent ();

			// Clearing the selection right away keeps rows unhighlighted, so the same row can be
			// tapped again.
			this.lvChoix.ItemSelected +=	delegate (object sender, SelectedItemChangedEventArgs e) { ((MyListView)sender).SelectedItem = null; };
			this.lvChoix.ItemTapped += this.OnItemTapped;

			TapGestureRecognizer hh = new TapGestureRecognizer();
			hh.Tapped += delegate (object sender, EventArgs eventArgs) { OnTap(); };

			( this.imgParametre as Image ).GestureRecognizers.Add( hh );
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

			// The startup run and update stamp happen once per page instance, not on every return
			// to the page.
			if( premierAffichage )
			{
				global::App.AccountHelper.RunStartupAsync();
				global::App.AccountHelper.SetLastUpdateStamp();
				premierAffichage = false;
			}

			// Rows come in a fixed order: new, last file when one exists, resume, duplicate.
			List<Item> rt = new List<Item>();

			rt.Add( new Item( global::App.StringResources.a(171989), Item.Enum_CHOIX.NOUVEAU_DOSSIER) );

			// If no current file is found but a file id is selected, the file is reloaded without
			// replaying its answers and the current file is read again.
			myDossierClient = global::App.MainApp.GetCurrentDossierClient(); if (myDossierClient == null && global::App.MainApp.GetInstance().selectedDossierId > 0 )
			{
				global::App.MainApp.GetInstance().RefreshDossierClient( false );
				myDossierClient = global::App.MainApp.GetCurrentDossierClient();
			}

			if (myDossierClient != null)
			{
				var ss = myDossierClient.NumDossier.ToString();
				if( myDossierClient.HasIdentifiantManuel )
				{
					// The two branches differ only in the label source, the manual identifier or the
					// client name, picked by HasIdentifiantManuel. A suffix is added when the file
					// has no server id yet.
					rt.Add
					( 
						new Item
						(
							string.Format( global::App.StringResources.a(172010), myDossierClient.IdentifiantManuel, ss ) + (myDossierClient.IdServerDC != 0 ? "" : global::App.StringResources.a(171914)) + myDossierClient.getDthModifOrCreationLocalString(), Item.Enum_CHOIX.DERNIER_DOSSIER)
					);
				}
				else
				{
					rt.Add
					( 
						new Item
						(
							string.Format( global::App.StringResources.a(172010), myDossierClient.NomPrenom, ss) + (myDossierClient.IdServerDC != 0 ? "" : global::App.StringResources.a(171914)) + myDossierClient.getDthModifOrCreationLocalString(), Item.Enum_CHOIX.DERNIER_DOSSIER) 
					);
				}
			}
			rt.Add( new Item( global::App.StringResources.a(171911), Item.Enum_CHOIX.REPRENDRE_DOSSIER) );
			rt.Add( new Item( global::App.StringResources.a(171858), Item.Enum_CHOIX.DUPLIQUER_DOSSIER) );

			lvChoix.ItemsSource = rt;
		}		

		public class Item
		{
			public string Text {get;set;}
			public Item( string txt, Enum_CHOIX id)
			{
				this.Text = txt; Choice = id;
			}
			/// <summary>
			/// The constructor always overwrites this default.
			/// </summary>
			public Enum_CHOIX Choice = Item.Enum_CHOIX.REPRENDRE_DOSSIER;
			public enum Enum_CHOIX { NOUVEAU_DOSSIER, DERNIER_DOSSIER, REPRENDRE_DOSSIER, DUPLIQUER_DOSSIER }
		}
	}
}
