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
		/// <summary>
		/// Ignores the tap while a page is being pushed; the flag is cleared only once that push
		/// completes, so repeated taps cannot stack several pages.
		/// </summary>
		private void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			if( prDossierClient )
				return;

			prDossierClient = true;

			switch((e.Item as Item).Choice)
			{
				case Item.Enum_CHOIX.NOUVEAU_DOSSIER:
					// The flag is cleared in the continuation, after the push task ends, whether
					// it succeeds or fails.
					Navigation.PushAsync( new DossierClientCreationPage(null, false), true ).
					ContinueWith( t => { prDossierClient = false; } );
					break;

				case Item.Enum_CHOIX.DERNIER_DOSSIER:
					global::App.Holder155.a().fcd.b( myDossierClient, true );
					global::App.Holder155.a().i( null );
					// No page is pushed here, so the flag is released straight away.
					prDossierClient = false;
					break;

				case Item.Enum_CHOIX.REPRENDRE_DOSSIER:
					Navigation.PushAsync( new DossierClientFiltrePage(false), true ).
					ContinueWith( t  => { prDossierClient = false; } );
					break;

				case Item.Enum_CHOIX.DUPLIQUER_DOSSIER:
					Navigation.PushAsync( new DossierClientFiltrePage (true), true ).
					ContinueWith( t  => { prDossierClient = false; } );
					break;

			}
		}

		bool premierAffichage = true;

		bool prDossierClient = false;

		DossierClient myDossierClient = null;

		async void OnTap()
		{
			await global::App.Holder155.a().MainPage.Navigation.PushAsync( new ParametreUserPage() );
		}

		public DossierClientChoixPage()
		{
			InitializeComponent ();

			// Clearing the selection lets the same row be tapped again and keeps it from staying
			// highlighted.
			this.lvChoix.ItemSelected +=	delegate (object sender, SelectedItemChangedEventArgs e) { ((MyListView)sender).SelectedItem = null; };
			this.lvChoix.ItemTapped += this.OnItemTapped;

			TapGestureRecognizer hh = new TapGestureRecognizer();
			hh.Tapped += delegate (object sender, EventArgs eventArgs) { OnTap(); };

			( this.imgParametre as Image ).GestureRecognizers.Add( hh );
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();

			// The reset calls run only on the first appearance; later returns to this page skip
			// them.
			if( premierAffichage )
			{
				global::App.NavigationReset.a();
				global::App.Holder011.a();
				premierAffichage = false;
			}

			List<Item> rt = new List<Item>();

			rt.Add( new Item( global::App.StringResources.a(171989), Item.Enum_CHOIX.NOUVEAU_DOSSIER) );

			// If no current file is found but the count is above zero, it calls m(false) and then
			// reads the current file again.
			myDossierClient = global::App.Holder227.a(); if (myDossierClient == null && global::App.Holder155.a().fcn > 0 )
			{
				global::App.Holder155.a().m( false );
				myDossierClient = global::App.Holder227.a();
			}

			// The "current file" row appears only when a file exists, so the list holds three or
			// four rows.
			if (myDossierClient != null)
			{
				var ss = global::App.Holder012.a( global::App.Holder161.a( myDossierClient ) );
				if( global::App.Holder013.a(myDossierClient ) )
				{
					// The two branches differ only in the label source, Holder014 or Holder016,
					// picked by Holder013. A suffix is added when the count check returns zero.
					rt.Add
					( 
						new Item
						(
							string.Format( global::App.StringResources.a(172010), (object)global::App.Holder014.a(myDossierClient ), (object)ss ) + (global::App.DossierCountChecker.a(myDossierClient ) != 0 ? "" : global::App.StringResources.a(171914)) + global::App.Holder015.a(myDossierClient ), Item.Enum_CHOIX.DERNIER_DOSSIER)
					);
				}
				else
				{
					rt.Add
					( 
						new Item
						(
							string.Format( global::App.StringResources.a(172010), (object)global::App.Holder016.a( myDossierClient ), (object)ss) + (global::App.DossierCountChecker.a(myDossierClient ) != 0 ? "" : global::App.StringResources.a(171914)) + global::App.Holder015.a(myDossierClient ), Item.Enum_CHOIX.DERNIER_DOSSIER) 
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
