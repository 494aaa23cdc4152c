/*
 * Shows a form for creating or editing a customer file (DossierClient). The file is either a
 * client with civility, name, address, contacts and an installation address, or a manual file that
 * keeps only an identifier and an installation postcode and city. The constructor binds the page
 * to the given or a new file, fills both country pickers from one list, locks or marks the inputs
 * according to readOnly, and wires the switches. The switch handlers keep each pair opposite and
 * call check_install_and_client_country to show the matching blocks. OnSave runs validationForm,
 * which checks the fields and writes the chosen mode into the file. It then clears answers if an
 * existing file's installation address changed, and saves into the open file, sends to
 * WebServices, or saves locally before navigating.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Refit;

using NorveTor.Public;
using NorveTor.Internal;
using App;

namespace NorveTor.Xaml
{
    public partial class DossierClientCreationPage : MyContentPage
	{
        #region variables privees
        /// <summary>
        /// The file bound as BindingContext. validationForm writes its final field values into it,
        /// and OnSave saves or sends it.
        /// </summary>
        DossierClient dossierClient;
        /// <summary>
        /// Set once in the constructor. It disables inputs through setPlaceHolders, selects the
        /// full country list, and makes OnSave write into clientState.Dossier instead of creating
        /// or uploading.
        /// </summary>
        bool readOnly = false;
        /// <summary>
        /// True only when the constructor received no file. OnSave checks for installation-address
        /// changes only when this is false.
        /// </summary>
        bool isNewDossier;
		/// <summary>
		/// Read once when the page is built, so a later change of MainApp's offline mode is not
		/// seen by this page.
		/// </summary>
		bool isOnline = !MainApp.GetInstance().IsOfflineMode;
		/// <summary>
		/// Cleared by the first call to showAlertFirstToggle, so the client/manual alert appears at
		/// most once per page.
		/// </summary>
		bool isFirstToggle = true;

        /// <summary>
        /// Snapshot of the installation address taken at construction, which OnSave compares
        /// against after validation. The address goes through fillAdresseEtCoordonnees, the same
        /// rule validationForm applies, so both sides of the comparison are normalized alike.
        /// </summary>
        string adresseInstallation, cpInstallation, villeInstallation;
        int paysInstallation;
        #endregion

        #region constructeurs
        public DossierClientCreationPage(DossierClient dossier = null, bool readOnly = false)
		{
            InitializeComponent();

            this.readOnly = readOnly;

			this.eEmail.TextChanged += TapGestureRecognizer_OnEmailChangeText;

            // This must follow the readOnly assignment above, because fillListPays picks its
            // country list from readOnly and isOnline.
            fillListPays();

            // si dossier existant est transmis, on remplit
            if (dossier == null)
            {
                this.dossierClient = new DossierClient();
                isNewDossier = true;
            }
            else
            {
                this.dossierClient = dossier;
                isNewDossier = false;
            }
			this.BindingContext = this.dossierClient;
            // For an existing file shown read-only, the type block is visible only offline and the
            // two mode switches come from the file's flags.
            if(readOnly)
            {
                Title = StringResources.a(171802);
				if (!isNewDossier) {
					layoutTypeDossier.IsVisible = !isOnline;
					// These switches are set before their Toggled handlers are attached at the end
					// of the constructor. Setting them therefore neither raises the first-toggle
					// alert nor flips the paired switch.
					eSwitchManuel.IsToggled = dossierClient.HasIdentifiantManuel;
					eSwitchClient.IsToggled = dossierClient.HasAccordClient;
					layoutAdresseInstallation.IsVisible = eSwitchAdresseInstallation.IsToggled;
				}
			}
            else
            {
                Title = StringResources.a(171790);
            }

            // Only online pages get the marker text and the enabled state from readOnly. Offline,
            // these inputs keep the state they already have.
            if (isOnline)
            {
                setPlaceHolders(eSwitchClient, lSwitchClient);
                setPlaceHolders(eSwitchManuel, lSwitchManuel);
                setFormLabels(lIdentifiantManuel);
                setPlaceHolders(eIdentifiantManuel);
                setFormLabels(lNom);
                setPlaceHolders(eNom);
                setFormLabels(lAdresse);
                setPlaceHolders(eAdresse);
                setPlaceHolders(eCp);
                setPlaceHolders(eVille);
                setPlaceHolders(picker_pays);
                setPlaceHolders(eSwitchMemeAdresse, lSwitchMemeAdresse);
                setPlaceHolders(eSwitchAdresseInstallation, lSwitchAdresseInstallation);
                setFormLabels(lAdresseInstallation);
                setPlaceHolders(eAdresseInstallation);
                setPlaceHolders(eCpInstallation);
                setPlaceHolders(eVilleInstallation);
                setPlaceHolders(picker_pays_installation);
            }

            // Snapshot of the installation values, taken after binding, used by OnSave to detect
            // changes.
            adresseInstallation = fillAdresseEtCoordonnees (dossierClient.AdresseInstallation, eAdresseInstallation);
            cpInstallation = dossierClient.CpInstallation;
            villeInstallation = dossierClient.VilleInstallation;
            paysInstallation = dossierClient.PaysIndexInstallation;

            // The info images are inserted at index 0, so each appears before the existing
            // children of its layout.
            Image infoIdentifiantManuel = QuestionView.CreateTappableImage(new Action(showInfoIdentifiantManuel));
            layoutIdentifiantManuel.Children.Insert(0, infoIdentifiantManuel);
            Image infoAdresse = QuestionView.CreateTappableImage(new Action(showInfoAdresse));
            layoutAdresse.Children.Insert(0, infoAdresse);

            eSwitchCivilite1.Toggled += eSwitchCivilite1_Toggled;
            eSwitchCivilite3.Toggled += eSwitchCivilite3_Toggled;
            eSwitchCivilite2.Toggled += eSwitchCivilite2_Toggled;
            eSwitchCivilite4.Toggled += eSwitchCivilite4_Toggled;
            eSwitchCivilite5.Toggled += eSwitchCivilite5_Toggled;
            eSwitchMemeAdresse.Toggled += eSwitchMemeAdresse_Toggled;
            eSwitchAdresseInstallation.Toggled += eSwitchAdresseInstallation_Toggled;
            eSwitchClient.Toggled += eSwitchClient_Toggled;
            eSwitchManuel.Toggled += eSwitchManuel_Toggled;
        }
        #endregion

        #region worker private
        /// <summary>
        /// Returns null when the address equals the editor's eEditorText, and otherwise returns the
        /// address unchanged. A null address also comes back null, because Equals(null) is false
        /// and the address itself is returned.
        /// </summary>
        private string fillAdresseEtCoordonnees (string adresse, MyEditor myEditor)
        {
            return (myEditor.eEditorText.Equals(adresse)) ? null : adresse;
        }
        /// <summary>
        /// Appends rather than replaces text, so each label must pass through here only once, as
        /// the constructor does.
        /// </summary>
        private void setFormLabels(Label label)
        {
            label.Text += StringResources.a(171831);
        }
        /// <summary>
        /// When read-only, clears the placeholder and disables the entry. Otherwise it appends the
        /// marker to the existing placeholder and enables the entry.
        /// </summary>
        private void setPlaceHolders(MyEntry myEntry)
        {
            bool isReadOnly = this.readOnly;
            if (isReadOnly) {
                myEntry.Placeholder = "";
            }
            else
            {
                myEntry.Placeholder += StringResources.a(171831);
            }
            myEntry.IsEnabled = (isReadOnly) ? false : true;
        }
        /// <summary>
        /// Builds the placeholder from the editor's eEditorText plus the marker whatever readOnly
        /// is, and only the enabled state depends on readOnly.
        /// </summary>
        private void setPlaceHolders(MyEditor myEditor)
        {
			myEditor.setPlaceHolder(myEditor.eEditorText + StringResources.a(171831));
            myEditor.IsEnabled = (readOnly) ? false : true;
        }
        private void setPlaceHolders(Picker picker)
        {
            picker.IsEnabled = (readOnly) ? false : true;
        }
        /// <summary>
        /// The marker goes on the switch's label, since a switch has no placeholder.
        /// </summary>
        private void setPlaceHolders(MySwitch mySwitch, Label label)
        {
            label.Text += StringResources.a(171831);
            mySwitch.IsEnabled = (readOnly) ? false : true;
        }

        /// <summary>
        /// The flag is cleared even offline. An offline page never shows the alert, and an online
        /// page shows it on the first client or manual toggle only.
        /// </summary>
        private void showAlertFirstToggle()
        {
            if (isFirstToggle)
            {
                isFirstToggle = false;
                if (isOnline)
                {
                    // The alert is not awaited, so the toggle handler goes on at once.
                    DisplayAlert("", StringResources.a(171816), StringResources.a(16137));
                }
            }
        }

        private void fillListPays()
        {
            // An online, editable form offers listPaysDefault, and a read-only or offline form
            // offers the full listPays.
            List<DossierClient.EnumPays> listPays = (isOnline && !readOnly) ? DossierClient.EnumPays.listPaysDefault : DossierClient.EnumPays.listPays;
            foreach (DossierClient.EnumPays pays in listPays)
            {
                // Items are added in list order because validation turns the picker's
                // SelectedIndex back into a country with EnumPays.FromIndex. Both pickers must
                // therefore keep the same order as the list.
                this.picker_pays.Items.Add(pays.ToString());
				this.picker_pays_installation.Items.Add(pays.ToString());
			}
        }

		/// <summary>
		/// Visibility is recomputed each time the page appears, so the blocks match the switch
		/// states set during construction.
		/// </summary>
		protected override void OnAppearing ()
		{
			base.OnAppearing();
			check_install_and_client_country();
		}

        /// <summary>
        /// Shows the parts of the form that the switches ask for: the manual identifier in manual
        /// mode, the installation block for an installation elsewhere and in manual mode (which
        /// still asks for its postcode and city). An installation at the client's address is in the
        /// client's country.
        /// </summary>
        private void check_install_and_client_country()
        {
            layoutIdentifiantManuel.IsVisible = eSwitchManuel.IsToggled;
            eIdentifiantManuel.IsVisible = eSwitchManuel.IsToggled;
            layoutAdresseInstallation.IsVisible = eSwitchAdresseInstallation.IsToggled || eSwitchManuel.IsToggled;

            // Changing picker_pays itself does not call this method. For the same-address case,
            // validationForm copies Pays into PaysInstallation anyway.
            if (eSwitchClient.IsToggled && eSwitchMemeAdresse.IsToggled)
            {
                picker_pays_installation.SelectedIndex = picker_pays.SelectedIndex;
            }
        }

        /// <summary>
        /// Makes the five civility switches behave as one choice. Turning on switch 3, for example,
        /// turns 1, 2, 4 and 5 off. Each of those raises Toggled with Value false, which returns at
        /// once.
        /// </summary>
        private void civilite_Toggled(object sender, ToggledEventArgs e)
        {
            if (!e.Value)
                return;
            // Switches are compared by their element Id rather than by reference.
            Switch switchCivilite = (Switch)sender;
            if (switchCivilite.Id != eSwitchCivilite1.Id)
                eSwitchCivilite1.IsToggled = false;
            if (switchCivilite.Id != eSwitchCivilite3.Id)
                eSwitchCivilite3.IsToggled = false;
            if (switchCivilite.Id != eSwitchCivilite2.Id)
                eSwitchCivilite2.IsToggled = false;
            if (switchCivilite.Id != eSwitchCivilite4.Id)
                eSwitchCivilite4.IsToggled = false;
            if (switchCivilite.Id != eSwitchCivilite5.Id)
                eSwitchCivilite5.IsToggled = false;
        }

        /// <summary>
        /// Returns false at the first failing check, after focusing that field where there is one
        /// and showing an alert. On success, the bound file holds the values of the chosen mode.
        /// </summary>
        private bool validationForm()
        {
            // Normalization runs before any check, so the bound file changes even when validation
            // then fails.
            dossierClient.Adresse = fillAdresseEtCoordonnees(dossierClient.Adresse, eAdresse);
            dossierClient.AdresseInstallation = fillAdresseEtCoordonnees(dossierClient.AdresseInstallation, eAdresseInstallation);

            // Client mode. The checks run in a fixed order, and only the first failure is
            // reported.
            if (eSwitchClient.IsToggled)
            {
                if (!eSwitchCivilite1.IsToggled && !eSwitchCivilite2.IsToggled && !eSwitchCivilite3.IsToggled && !eSwitchCivilite4.IsToggled && !eSwitchCivilite5.IsToggled)
                {
                    DisplayAlert(StringResources.a(16150), StringResources.a(171107), StringResources.a(16137));
                    return false;
                }

                if(string.IsNullOrEmpty(eNom.Text))
                {
                    eNom.Focus();
                    DisplayAlert(StringResources.a(16150), StringResources.a(171046), StringResources.a(16137));
                    return false;
                }

                if(eAdresse.isEmpty())
                {
                    eAdresse.Focus();
                    DisplayAlert(StringResources.a(16150), StringResources.a(171460), StringResources.a(16137));
                    return false;
                }

                // FromIndex relies on the pickers keeping the order of the country list.
                DossierClient.EnumPays selected_pays = DossierClient.EnumPays.FromIndex(picker_pays.SelectedIndex);
                if (StateExtensions.IsOneOf(selected_pays, DossierClient.EnumPays.FRANCE, DossierClient.EnumPays.MONACO))
                {
                    // For France or Monaco the postcode must be exactly five characters: "7500"
                    // fails and "75001" passes. Other countries accept any postcode.
                    if(eCp.Text == null || eCp.Text.Length != 5)
                    {
                        eCp.Focus();
                        DisplayAlert(StringResources.a(16150), StringResources.a(171408), StringResources.a(16137));
                        return false;
                    }
                }

                if(string.IsNullOrEmpty(eVille.Text))
                {
                    eVille.Focus();
                    DisplayAlert(StringResources.a(16150), StringResources.a(171435), StringResources.a(16137));
                    return false;
                }

                if(!emailValidator.IsValid)
                {
                    eEmail.Focus();
                    DisplayAlert(StringResources.a(16150), StringResources.a(171343), StringResources.a(16137));
                    return false;
                }

                // French phone numbers are optional, but when given they must be ten characters.
                // "0612345678" passes and "612345678" fails.
                if(selected_pays == DossierClient.EnumPays.FRANCE)
                {
                    if(!string.IsNullOrEmpty(eTelMobile.Text) && eTelMobile.Text.Length != 10)
                    {
                        eTelMobile.Focus();
                        DisplayAlert(StringResources.a(16150), StringResources.a(171281), StringResources.a(16137));
                        return false;
                    }
                }

                if(selected_pays == DossierClient.EnumPays.FRANCE)
                {
                    if(!string.IsNullOrEmpty(eTelFixe.Text) && eTelFixe.Text.Length != 10)
                    {
                        eTelFixe.Focus();
                        DisplayAlert(StringResources.a(16150), StringResources.a(171281), StringResources.a(16137));
                        return false;
                    }
                }

                // One of the two address switches must be on. The handlers keep them opposite once
                // either is toggled, and this check catches the case where neither is on.
                if(!eSwitchMemeAdresse.IsToggled && !eSwitchAdresseInstallation.IsToggled)
                {
                    DisplayAlert(StringResources.a(16150), StringResources.a(170701), StringResources.a(16137));
                    return false;
                }

                if(eSwitchAdresseInstallation.IsToggled)
                {
                    if(eAdresseInstallation.isEmpty())
                    {
                        eAdresseInstallation.Focus();
                        DisplayAlert(StringResources.a(16150), StringResources.a(170675), StringResources.a(16137));
                        return false;
                    }

                    DossierClient.EnumPays selected_pays_installation = DossierClient.EnumPays.FromIndex(picker_pays_installation.SelectedIndex);
                    if (StateExtensions.IsOneOf(selected_pays_installation, DossierClient.EnumPays.FRANCE, DossierClient.EnumPays.MONACO))
                    {
                        if(eCpInstallation.Text == null || eCpInstallation.Text.Length != 5)
                        {
                            eCpInstallation.Focus();
                            DisplayAlert(StringResources.a(16150), StringResources.a(170622), StringResources.a(16137));
                            return false;
                        }
                    }

                    if(string.IsNullOrEmpty(eVilleInstallation.Text))
                    {
                        eVilleInstallation.Focus();
                        DisplayAlert(StringResources.a(16150), StringResources.a(170496), StringResources.a(16137));
                        return false;
                    }
                }
                else
                {
                    // For the same-address case, the installation fields are overwritten with the
                    // client address, postcode, city and country.
                    dossierClient.AdresseInstallation = dossierClient.Adresse;
                    dossierClient.CpInstallation = dossierClient.Cp;
                    dossierClient.VilleInstallation = dossierClient.Ville;
                    dossierClient.PaysInstallation = dossierClient.Pays;
                }
                // A client file keeps no manual identifier.
                dossierClient.IdentifiantManuel = null;
                return true;
            }

            // Manual mode. Validation fails when neither mode switch is on.
            if(!eSwitchManuel.IsToggled)
            {
                DisplayAlert(StringResources.a(16150), StringResources.a(170981), StringResources.a(16137));
                return false;
            }

            if(string.IsNullOrEmpty(eIdentifiantManuel.Text))
            {
                eIdentifiantManuel.Focus();
                DisplayAlert(StringResources.a(16150), StringResources.a(170967), StringResources.a(16137));
                return false;
            }

            // Manual mode checks only the installation postcode and city. An empty postcode for
            // France or Monaco gets the ValidationMessages text, and a postcode of the wrong
            // length gets the same message as client mode.
            DossierClient.EnumPays pays_installation = DossierClient.EnumPays.FromIndex(picker_pays_installation.SelectedIndex);
            if (StateExtensions.IsOneOf(pays_installation, DossierClient.EnumPays.FRANCE, DossierClient.EnumPays.MONACO))
            {
                if(string.IsNullOrEmpty(eCpInstallation.Text))
                {
                    eCpInstallation.Focus();
                    DisplayAlert(StringResources.a(16150), ValidationMessages.Instance.Message, StringResources.a(16137));
                    return false;
                }
                if(eCpInstallation.Text.Length != 5)
                {
                    eCpInstallation.Focus();
                    DisplayAlert(StringResources.a(16150), StringResources.a(171408), StringResources.a(16137));
                    return false;
                }
            }

            if(string.IsNullOrEmpty(eVilleInstallation.Text))
            {
                eVilleInstallation.Focus();
                DisplayAlert(StringResources.a(16150), ValidationMessages.Instance.Message, StringResources.a(16137));
                return false;
            }

            // The client fields are cleared. Pays falls back to FRANCE, MemeAdresseInstallation to
            // true, and AdresseInstallation to null, while the installation postcode, city and
            // country stay.
            dossierClient.Civilite = null;
            dossierClient.Nom = null;
            dossierClient.Prenom = null;
            dossierClient.Adresse = null;
            dossierClient.Cp = null;
            dossierClient.Ville = null;
            dossierClient.Pays = DossierClient.EnumPays.FRANCE;
            dossierClient.Email = null;
            dossierClient.Telephone = null;
            dossierClient.Telephone2 = null;
            dossierClient.MemeAdresseInstallation = true;
            dossierClient.AdresseInstallation = null;
			return true;
		}
        #endregion

		#region listener buttons
		/// <summary>
		/// Validates the form, handles a changed installation address, and then takes one of three
		/// save paths. Read-only writes into the open file, online calls WebServices, and offline
		/// saves the file and its children locally. Only the online and offline paths reach
		/// ApplyResponses and the navigation.
		/// </summary>
		public async void OnSave(object sender, System.EventArgs args)
		{
			if (!validationForm())
			{
			   return;
            }

            // The check applies only to an existing file. It compares the validated values with
            // the snapshot taken at construction.
            if (!isNewDossier
                && (adresseInstallation != dossierClient.AdresseInstallation
                    || cpInstallation != dossierClient.CpInstallation
                    || villeInstallation != dossierClient.VilleInstallation
                    || paysInstallation != dossierClient?.PaysIndexInstallation))
            {
                // Answers in the Pending and Active states are the ones cleared when the
                // installation address changes.
                List<RecordState> listResponse = new List<RecordState> { RecordState.Pending, RecordState.Active };
                if(readOnly)
                {
                    bool isCancelled = false;
                    // The await covers the ContinueWith task, so isCancelled is set before it is
                    // read below. A confirmed popup clears the fields in clientState and carries
                    // on, and a refused one ends OnSave without saving.
                    await showPopup(EState.COTE_15, MainApp.GetInstance().clientState).ContinueWith(result =>
                    {
                        if (result.Result)
                        {
                            MainApp.GetInstance().clientState.ClearFields(listResponse);
                            return;
                        }
                        isCancelled = true;
                    });
                    if (isCancelled)
                        return;
                }
                else
                {
                    dossierClient.deleteAnswers(listResponse);
                }
            }

            // Read-only mode copies the edited values into the open file held by clientState and
            // saves that file, with no web call and no navigation.
            if (readOnly)
            {
                MainApp.GetInstance().clientState.Dossier.loadFromObject(dossierClient);
                MainApp.GetInstance().clientState.Dossier.save(true);
                MainApp.GetInstance().RunOnMainThread(null);
                return;
            }

            // While the request runs, the button shows another text and is disabled. The finally
            // block restores both on every exit, including the early returns.
            if (isOnline)
            {
                string texteBouton = bValider.Text;
                bValider.Text = StringResources.a(169876);
                bValider.IsEnabled = false;
                try
                {
                    ApiException apiException = null;
                    try
                    {
                        // A file with IdServerDC 0 has no server record yet, so it is created; any
                        // other value means it is updated.
                        if (dossierClient.IdServerDC == 0) await WebServices.createDossierClient(dossierClient); else await WebServices.updateDossierClient(dossierClient);
                    }
                    catch (ApiException ex)
                    {
                        // An ApiException is kept for handling after the call. Any other exception
                        // is shown through DisplayError and ends OnSave.
                        apiException = ex;
                    }
                    catch (Exception ex)
                    {
                        DisplayError(ex, null);
                        return;
                    }

                    if (apiException != null)
                    {
                        // Status codes are matched against ConstantProvider.c values. One shows
                        // the ApiErrorMessages text without awaiting it, and the other awaits an
                        // alert and then marks the app disconnected. Every ApiException ends
                        // OnSave without navigating.
                        if ((int)apiException.StatusCode == ConstantProvider.c(332))
                        {
                            string message = ApiErrorMessages.Instance.Message;
                            DisplayAlert(StringResources.a(180085), message, StringResources.a(179606));
                        }
                        else if ((int)apiException.StatusCode == ConstantProvider.c(41))
                        {
                            await DisplayAlertAsync(StringResources.a(16150), DossierSyncService.DefaultMessage, StringResources.a(16137));
                            MainApp.GetInstance().SetConnected(false);
                        }
                        return;
                    }
                }
                finally
                {
                    bValider.Text = texteBouton;
                    bValider.IsEnabled = true;
                }
            }
            else
            {
                // The file is saved first so that its Id exists before the answers and
                // chapters are linked to it and saved.
                dossierClient.save(true);
                // A null Reponses or Chapitres collection is treated as empty.
                foreach (Reponse reponse in dossierClient.Reponses ?? Enumerable.Empty<Reponse>())
                {
                    reponse.IdLocalDC = dossierClient.Id;
                    reponse.save(true);
                }
                foreach (Chapitre chapitre in dossierClient.Chapitres ?? Enumerable.Empty<Chapitre>())
                {
                    chapitre.IdLocalDC = dossierClient.Id;
                    chapitre.save(true, true, true);
                }
            }

            if (!readOnly)
            {
                MainApp.GetInstance().clientState.ApplyResponses(dossierClient, true);
            }
            // Reached only after a successful online call or an offline save. PushAsync is not
            // awaited.
            MainApp.GetInstance().MainPage.Navigation.PushAsync(new TutorialPage(EState.MENU_DOSSIER, null));
		}

		public void OnDelete(object sender, System.EventArgs args) {
			// The read-only page of the open file holds a copy of it (ServicesPage.Menu_Clients),
			// so the open file's own record is deactivated, as OnSave saves into it; a file never
			// saved has no record to deactivate. Either way the customer files come next.
			DossierClient dossier = readOnly ? MainApp.GetInstance().clientState.Dossier : dossierClient;
			if (dossier != null && dossier.Id != 0)
				MainApp.GetInstance().clientState.DeleteDossier(dossier);
			AccountHelper.NavigateToStartPage();
		}

        /// <summary>
        /// The status image follows only whether any text is present, not whether the email is
        /// valid.
        /// </summary>
        private void TapGestureRecognizer_OnEmailChangeText(object sender, TextChangedEventArgs e)
        {
            imageEmailStatus.IsVisible = !string.IsNullOrEmpty(eEmail.Text);
        }

        private void showInfoIdentifiantManuel()
        {
            DisplayAlert("", StringResources.a(170378), StringResources.a(16137));
        }

        private void showInfoAdresse()
        {
            DisplayAlert("", StringResources.a(169564), StringResources.a(16137));
        }

        /// <summary>
        /// The five civility handlers all forward to civilite_Toggled, which holds the shared
        /// logic.
        /// </summary>
        private void eSwitchCivilite1_Toggled(object sender, ToggledEventArgs e)
        {
            civilite_Toggled(sender, e);
        }

        private void eSwitchCivilite3_Toggled(object sender, ToggledEventArgs e)
        {
            civilite_Toggled(sender, e);
        }

        private void eSwitchCivilite2_Toggled(object sender, ToggledEventArgs e)
        {
            civilite_Toggled(sender, e);
        }

        private void eSwitchCivilite4_Toggled(object sender, ToggledEventArgs e)
        {
            civilite_Toggled(sender, e);
        }

        private void eSwitchCivilite5_Toggled(object sender, ToggledEventArgs e)
        {
            civilite_Toggled(sender, e);
        }

        /// <summary>
        /// Setting the opposite switch raises its handler, which sets this switch to the value it
        /// already has. Xamarin.Forms raises Toggled only on a real change, so the chain stops
        /// after one round.
        /// </summary>
        private void eSwitchMemeAdresse_Toggled(object sender, ToggledEventArgs e)
        {
            eSwitchAdresseInstallation.IsToggled = !e.Value;
            check_install_and_client_country();
        }

        private void eSwitchAdresseInstallation_Toggled(object sender, ToggledEventArgs e)
        {
            eSwitchMemeAdresse.IsToggled = !e.Value;
            check_install_and_client_country();
        }

        /// <summary>
        /// Client and manual modes are kept opposite in the same way as the address switches. The
        /// first toggle of either one may also show the one-time alert.
        /// </summary>
        private void eSwitchClient_Toggled(object sender, ToggledEventArgs e)
        {
            showAlertFirstToggle();
            eSwitchManuel.IsToggled = !e.Value;
            check_install_and_client_country();
        }

        private void eSwitchManuel_Toggled(object sender, ToggledEventArgs e)
        {
            showAlertFirstToggle();
            eSwitchClient.IsToggled = !e.Value;
            check_install_and_client_country();
        }
		#endregion
	}
}
