namespace NorveTor.Internal
{
    /// <summary>
    /// The states of the questionnaire and of the pages. Most states are read from the constant
    /// pool, (EState)ConstantProvider.c(N), and take the value the pool gives N; the members below
    /// are the states the code names. A name that a page builds through QuestionView.Create takes
    /// the value at which Create reaches the builder of that page, c(43) + case (the comment names
    /// both); where the code shows no builder for it, the value of a case that has none, so Create
    /// builds the plain question of the state (FormFactory.CreateStatePage). The names that no
    /// page builds keep a value of their own above c(902), where the trackers keep them as
    /// markers (StateTracker.GetHighStates).
    /// </summary>
    public enum EState : int
    {
        // No state: the default value, and what a reset tracker starts from.
        NONE = 0,
        None = NONE,

        // Rows of the results page (CommissioningPresenter). AddRow builds each through
        // QuestionView.Create, which does not reach these values: the cases without a builder
        // left free are fewer than the rows.
        BoilerCo2 = 1001,
        BoilerExitSpeed = 1002,
        BoilerFlueFlow = 1003,
        BoilerPb = 1004,
        BoilerPbCheck = 1005,
        BoilerPower = 1006,
        BoilerPr = 1007,
        BoilerPz = 1008,
        BoilerPzCheck = 1009,
        BoilerPzMax = 1010,
        BoilerTg = 1011,
        BoilerTiob = 1012,
        BoilerTiobCheck = 1013,
        BoilerTiobCheckOption = 1014,
        BoilerTitle = 1015,
        BoilerTp = 1016,
        BoilerTwn = 1017,
        ConclusionNote = 1018,
        ConformitySummary = 1019,
        FlowMinimalFlueFlow = 1020,
        FlowMinimalPb = 1021,
        FlowMinimalPbCheck = 1022,
        FlowMinimalPzCheck = 1023,
        FlowMinimalTg = 1024,
        FlowMinimalTiob = 1025,
        FlowMinimalTiobCheck = 1026,
        FlowMinimalTiobCheckOption = 1027,
        FlowMinimalTitle = 1028,
        FlowMinimalTp = 1029,
        FlowNominalExitSpeed = 1030,
        FlowNominalFlueFlow = 1031,
        FlowNominalPb = 1032,
        FlowNominalPbCheck = 1033,
        FlowNominalPr = 1034,
        FlowNominalPz = 1035,
        FlowNominalPzCheck = 1036,
        FlowNominalPzMax = 1037,
        FlowNominalPzMaxCheck = 1038,
        FlowNominalTg = 1039,
        FlowNominalTiob = 1040,
        FlowNominalTiobCheck = 1041,
        FlowNominalTiobCheckOption = 1042,
        FlowNominalTitle = 1043,
        FlowNominalTp = 1044,
        ReturnMinimalFlueFlow = 1045,
        ReturnMinimalPb = 1046,
        ReturnMinimalPbCheck = 1047,
        ReturnMinimalPzCheck = 1048,
        ReturnMinimalTg = 1049,
        ReturnMinimalTiob = 1050,
        ReturnMinimalTiobCheck = 1051,
        ReturnMinimalTiobCheckOption = 1052,
        ReturnMinimalTitle = 1053,
        ReturnMinimalTp = 1054,
        ReturnNominalExitSpeed = 1055,
        ReturnNominalFlueFlow = 1056,
        ReturnNominalPb = 1057,
        ReturnNominalPbCheck = 1058,
        ReturnNominalPr = 1059,
        ReturnNominalPz = 1060,
        ReturnNominalPzCheck = 1061,
        ReturnNominalPzMax = 1062,
        ReturnNominalPzMaxCheck = 1063,
        ReturnNominalTg = 1064,
        ReturnNominalTiob = 1065,
        ReturnNominalTiobCheck = 1066,
        ReturnNominalTiobCheckOption = 1067,
        ReturnNominalTitle = 1068,
        ReturnNominalTp = 1069,

        // Sections of the chapters page (ParagraphesPage).
        C2 = 1070,
        C3 = 1071,
        C4 = 1072,
        chap5Menu = 1073,
        D1 = 1074,
        D2 = 1075,
        D3 = 1076,
        DESCRIPTION = 1077,
        E1 = 1078,
        E1E2 = 1079,
        E2 = 1080,
        FORMULAIREA = 1081,
        FORMULAIREB = 1082,
        VERIFICATION = 1083,

        // Screens of the brand and device lists (MarqueListPage). The list opens for the questions
        // c(171) and c(172) (RecapPage), so those two take their values (ConstantProvider).
        // The others are catalogue lists too (Layout c(5), no choices). Two families of them come
        // in threes as SYNC_* and MODIFY_* come in INIT, INSTALL, REFRESH, each a brand list
        // (record c(238)) followed by its flue list (record c(239)): the lists of
        // FormFactory.CreateStatusPage / CreateSummaryPage and of CreateStartForm /
        // CreateFeedbackForm, taken in the order of their cases. Only the INSTALL flue list of
        // the first family has a name.
        ADD_BRAND = 122,
        ADD_DEVICE = 124,
        MODIFY_BRAND_INIT = 258,     // c(134), FormFactory.CreateInitialForm, case 245
        MODIFY_BRAND_INSTALL = 322,  // c(135), FormFactory.BuildSleepPage, case 309
        MODIFY_BRAND_REFRESH = 326,  // c(136), FormFactory.BuildExercisePage, case 313
        MODIFY_INIT = 260,           // c(137), FormFactory.CreateFeedbackPrompt, case 247
        MODIFY_INSTALL = 324,        // c(138), FormFactory.BuildDietPage, case 311
        MODIFY_REFRESH = 328,        // c(139), FormFactory.BuildSmokingPage, case 315
        SYNC_BRAND_INIT = 114,       // c(129), FormFactory.CreateDefaultStatusPage, case 101
        SYNC_BRAND_INSTALL = 313,    // c(130), FormFactory.BuildMedicationStartPage, case 300
        SYNC_BRAND_REFRESH = 317,    // c(131), FormFactory.BuildMedicationAltStartPage, case 304
        SYNC_INSTALL = 315,          // c(132), FormFactory.BuildMedicationDosePage, case 302

        // Chapter 5 results (AnswersPageChap5): the states FlowStateMachine closes the chapter on,
        // markers the trackers carry to its results page. The first is c(552), also a record.
        petitbois_menuiseries_pose = 1094,
        petitbois_menuiseries_pose_pose = 903,
        petitbois_menuiseries_pose_pose2 = 1096,
        petitbois_menuiseries_pose_pose3 = 1097,
        petitpan_menuiseries_pose_pose = 1098,
        petitpan_menuiseries_pose_pose2 = 1099,
        potelet_menuiseries_pose_pose = 1100,
        potelet_menuiseries_pose_pose2 = 1101,
        potelet_menuiseries_pose_pose3 = 1102,

        // Chapter 4 result modules (AnswersPageChap4). Open and Shot are built through Create and
        // no builder shows for them: each takes a case without one. Partial is a popup
        // (showPopup), whose text comes from the question: the message with the session's label
        // at case 603. Quitte is only compared with the states of built questions.
        Open = 512,      // case 499, no builder
        Partial = 616,   // c(721), FormFactory.CreateCountPage, case 603
        Quitte = 1105,
        Shot = 513,      // case 500, no builder

        // Default states of FlowStateMachine.
        Q295 = 1107,
        Q296 = 1108,
        Q93_CF_DP = 1109,

        // Messages, tutorial and menus. Cases 594 to 612 of Create hold, besides two pages of
        // InstallerPipeline (596, 607), text pages that no step asks. The tutorial (TutorialPage)
        // opens two of them: c(756) after the first full synchronisation and c(763) from the
        // profile item of the settings, so welcomeInstall (its buttons go on to the start page)
        // and settings (it went back to the settings) take those. The other pages of the group go
        // to the other names shown by a text: the tutorials on the pages formatted like those two,
        // the messages (ServicesPage alerts, the chapter 6 heading) on the plain ones, the two
        // popups with a report on the two pages that read the session, and COTE_15, a popup whose
        // two choices make its two buttons, on the one page with two choices.
        // Synonyms: TutorialPage handles only its own names, so its callers' names take the value
        // of the one whose buttons do what the caller needs: Start (no customer file yet) is
        // dossierClient, whose button opens a new customer file; MENU_DOSSIER (after a customer
        // file is saved) is settings, whose button opens that file's services menu;
        // DupliquerDossier (passes the copy page as doNext) is welcomeNow, the one that runs doNext.
        // dossierClient is never built (TutorialPage shows its own content).
        COTE_15 = 608,                         // c(711), FormFactory.BuildOptionsPrompt, case 595
        createAnInstaller = 607,               // c(754), FormFactory.CreateGreetingPrompt, case 594
        dossierClient = 1112,
        doublefenetre_Composer = 624,          // c(762), FormFactory.CreateAlertPrompt, case 611
        DupliquerDossier = welcomeNow,
        FONCTION_INDISPONIBLE = 623,           // c(761), FormFactory.CreateNoticePrompt, case 610
        forgotPass = 610,                      // c(755), FormFactory.CreateHeadlinePrompt, case 597
        IncoherenceAReglerDansParcours = 617,  // c(243), FormFactory.CreateReadyPage, case 604
        LICENCESTATUS_CRITICAL = 619,          // c(759), FormFactory.CreateStatusPrompt, case 606
        MENU_DOSSIER = settings,
        RESTRICTION = 618,                     // c(758), FormFactory.CreatePlainPrompt, case 605
        settings = 625,                        // c(763), FormFactory.CreateHeadedFormatPrompt, case 612
        Start = dossierClient,
        welcome = 615,                         // c(757), FormFactory.CreateGroupFormattedPrompt, case 602
        welcomeInstall = 611,                  // c(756), FormFactory.CreateDualFormatPrompt, case 598
        welcomeNow = 621,                      // c(760), FormFactory.CreateFormattedNotice, case 608
    }
}
