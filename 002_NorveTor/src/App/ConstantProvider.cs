using System;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// The obfuscator's constant pool: the code reads its numbers by position. c, Get and GetInt
    /// read one int table; e, GetFloat and GetValue one float table; f, GetFactor and GetDouble
    /// one double table. The pool's data is absent from the repository, so each entry below is
    /// worked out from its callers; a position whose callers imply nothing returns the position
    /// itself. Positions used as one enum keep distinct values.
    /// </summary>
    public static class ConstantProvider
    {
        /// <summary>
        /// Position -> value; one line per entry, sorted by position. A position that is a
        /// builder's State takes the value at which QuestionView.Create reaches that builder,
        /// c(43) + case (the line names both). Where such values take the number of another
        /// position used as the same enum, that position takes a number they left free ("keeps
        /// the values distinct"). A page state that has no builder takes c(43) plus a case that
        /// has none, so Create builds its plain question (FormFactory.CreateStatePage); a state
        /// that the steps keep as a marker takes a number above c(902), which the trackers carry
        /// from one page to the next (StateTracker.GetHighStates), and below c(910) where it is
        /// also a record.
        /// </summary>
        private static readonly SortedDictionary<int, int> Ints = new SortedDictionary<int, int>
        {
            // Arrays sized c(0) are filled at c(1)..c(5); EnumPays ITALIE is the sixth entry.
            { 0, 5 },
            // "c(1) != 0" is false; every array's first slot is c(1).
            { 1, 0 },
            // "c(2) != 0" is true; arrays sized c(2) are filled at c(1) only.
            { 2, 1 },
            // Arrays sized c(3) are filled at c(1), c(2).
            { 3, 2 },
            // Arrays sized c(4) are filled at c(1)..c(3); EnumPays BELGIQUE sits between 2 and 4.
            { 4, 3 },
            // Arrays sized c(5) are filled at c(1)..c(4).
            { 5, 4 },
            // Size of the 8-slot arrays filled up to c(462); choice id 8 (EnumPays BELGIQUE).
            { 7, 8 },
            // Choice id after c(7); EnumPays ESPAGNE stores 16.
            { 8, 16 },    // CreateStandardPage2, case 3
            // Choice id, EnumPays ITALIE's stored value.
            { 11, 32 },
            // Arrays sized c(12) are filled at c(1)..c(5), c(0); EnumPays SUISSE is the seventh entry.
            { 12, 6 },
            // Choice id, EnumPays SUISSE's stored value.
            { 13, 64 },   // CreateChoiceAccept, case 51
            // Choice id, EnumPays AUTRE's stored value.
            { 14, 128 },  // CreateSummary, case 115
            { 15, 120 },  // CreateRetryPage, case 107
            { 16, 92 },   // CreateContextPrompt, case 79
            { 17, 58 },   // CreateFourChoiceQuestion, case 45
            { 18, 78 },   // CreateDefaultListQuestion, case 65
            { 19, 110 },  // CreateContextResult, case 97
            { 20, 116 },  // CreateDefaultSummaryPage, case 103
            { 21, 30 },   // keeps the values distinct
            { 22, 130 },  // CreateQuestionnaireNo, case 117
            { 23, 141 },  // CreateDefaultTask, case 128
            { 24, 154 },  // CreateDetailsPage2, case 141
            { 25, 301 },  // BuildLocationPage, case 288
            { 26, 186 },  // BuildContactForm, case 173
            { 27, 307 },  // BuildReliefPage, case 294
            { 28, 308 },  // BuildReliefExtendedPage, case 295
            { 29, 66 },   // CreateThreeChoiceQuestion, case 53
            { 39, 256 },  // CreateStandardForm, case 243
            { 40, 768 },  // CreateConfirmationForm, case 755
            // The web status that ends the session (Unauthorized).
            { 41, 401 },  // CreateStatusForVisit, case 388
            { 42, 99 },   // CreateTitledPrompt, case 86
            { 43, 13 },   // CreateDetailsPage, case 0
            { 44, 14 },   // CreateDefaultDetailPage, case 1
            { 45, 578 },  // CreateAbortPage, case 565
            { 46, 12 },   // keeps the values distinct
            { 47, 15 },   // keeps the values distinct
            { 48, 410 },  // CreateReadingReportPage, case 397
            { 50, 591 },  // CreateSummaryQuestion3, case 578
            { 51, 45 },   // case 32, no builder: the page ValidateCredentials queues
            { 52, 20 },   // keeps the values distinct
            { 53, 31 },   // case 18, no builder: the page ReportFlagState queues last
            { 54, 25 },   // keeps the values distinct
            { 55, 26 },   // keeps the values distinct
            { 56, 27 },   // keeps the values distinct
            { 57, 28 },   // keeps the values distinct
            { 58, 29 },   // keeps the values distinct
            // ParseFloatInRange turns the typed '.' (c(63)) into ',' (c(61)) before float.Parse.
            { 61, ',' },
            { 62, 39 },   // keeps the values distinct
            { 63, '.' },
            { 64, 40 },   // keeps the values distinct
            { 65, 41 },   // keeps the values distinct
            { 66, 42 },   // keeps the values distinct
            { 67, 43 },   // keeps the values distinct
            { 68, 57 },   // CreateTwoChoiceQuestion, case 44
            { 69, 86 },   // CreateCodePrompt, case 73
            { 70, 466 },  // CreateErrorMessagePrompt, case 453
            { 71, 88 },   // CreateUnlabeledPrompt, case 75
            { 72, 460 },  // CreateWelcomePrompt, case 447
            { 73, 462 },  // CreateResumePrompt, case 449
            { 74, 85 },   // CreateValuePrompt, case 72
            { 75, 80 },   // CreateBinaryPrompt, case 67
            { 76, 72 },   // CreateLabelledQuestion, case 59
            { 77, 73 },   // CreateSimpleQuestion, case 60
            { 78, 454 },  // CreateScoreLimitState, case 441
            { 79, 430 },  // CreateConfirmState, case 417
            { 80, 426 },  // CreateAlternateFieldState, case 413
            { 81, 465 },  // CreateConfirmDeletePrompt, case 452
            { 82, 434 },  // CreateChoiceDetailState, case 421
            { 83, 436 },  // CreatePromptState, case 423
            { 84, 441 },  // CreateOptInState, case 428
            { 85, 445 },  // CreateReviewState, case 432
            { 86, 450 },  // CreateCloseToggleState, case 437
            { 87, 77 },   // CreateDefaultMultiChoiceQuestion, case 64
            { 88, 431 },  // CreateInfoState, case 418
            { 89, 438 },  // CreateSkipState, case 425
            { 90, 442 },  // CreateReminderState, case 429
            { 91, 447 },  // CreateCompleteState, case 434
            { 92, 451 },  // CreateArchiveState, case 438
            { 93, 82 },   // CreateDefaultListPrompt, case 69
            { 94, 89 },   // CreateHeaderPrompt, case 76
            { 95, 90 },   // CreateBlankPrompt, case 77
            { 96, 95 },   // CreateDetailPrompt, case 82
            { 97, 96 },   // CreateWidePrompt, case 83
            { 98, 97 },   // CreateRequestPrompt, case 84
            { 99, 98 },   // CreateCompactPrompt, case 85
            { 100, 18 },  // CreateSummaryPage, case 5
            { 101, 104 }, // CreateNamedPrompt, case 91
            { 102, 106 }, // CreateLabeledPrompt, case 93
            { 103, 107 }, // CreateLabeledListPrompt, case 94
            { 104, 524 }, // CreateYesNoQuestion2, case 511
            { 105, 111 }, // CreateLookupPrompt, case 98
            { 106, 575 }, // CreateInstallingPage, case 562
            { 107, 420 }, // CreateDetailedDefaultState, case 407
            { 108, 417 }, // CreateDefaultLabeledState, case 404
            { 109, 514 }, // CreateEmptyStep, case 501
            { 110, 365 }, // CreateRecordForm2, case 352
            { 111, 293 }, // BuildDurationPage, case 280
            { 112, 295 }, // BuildDosagePage, case 282
            { 113, 296 }, // BuildDosageExtendedPage, case 283
            { 114, 297 }, // BuildFrequencyPage, case 284
            { 115, 299 }, // BuildSeverityPage, case 286
            { 116, 300 }, // BuildSeverityExtendedPage, case 287
            { 117, 303 }, // BuildOnsetPage, case 290
            { 118, 304 }, // BuildOnsetExtendedPage, case 291
            { 119, 305 }, // BuildTriggerPage, case 292
            { 120, 309 }, // BuildHistoryPage, case 296
            { 121, 311 }, // BuildAllergyPage, case 298
            { 122, 312 }, // BuildAllergyExtendedPage, case 299
            { 123, 366 }, // CreateNoticeForm, case 353
            { 124, 368 }, // CreateContactForm, case 355
            { 125, 422 }, // CreateDialogState, case 409
            { 126, 576 }, // CreateFinishingPage, case 563
            { 127, 424 }, // CreateNotedDetailedState, case 411
            { 128, 113 }, // CreateIntroPage, case 100
            { 129, 114 }, // CreateDefaultStatusPage, case 101
            { 130, 313 }, // BuildMedicationStartPage, case 300
            { 131, 317 }, // BuildMedicationAltStartPage, case 304
            { 132, 315 }, // BuildMedicationDosePage, case 302
            { 133, 319 }, // BuildMedicationAltDosePage, case 306
            { 134, 258 }, // CreateInitialForm, case 245
            { 135, 322 }, // BuildSleepPage, case 309
            { 136, 326 }, // BuildExercisePage, case 313
            { 137, 260 }, // CreateFeedbackPrompt, case 247
            { 138, 324 }, // BuildDietPage, case 311
            { 139, 328 }, // BuildSmokingPage, case 315
            { 140, 118 }, // CreateSubjectPage, case 105
            { 141, 253 }, // CreateDefaultForm3, case 240
            { 142, 262 }, // CreateProfileForm, case 249
            { 143, 269 }, // CreateNotificationForm, case 256
            { 144, 263 }, // CreateSignInForm, case 250
            { 145, 268 }, // CreateOptOutForm, case 255
            { 146, 254 }, // CreateEmptyNamedForm, case 241
            { 147, 119 }, // CreateWelcomePage2, case 106
            { 148, 257 }, // CreateSummaryForm, case 244
            { 149, 255 }, // CreateConduitForm, case 242
            { 150, 264 }, // CreateExportForm, case 251
            { 151, 267 }, // CreateLinkForm, case 254
            { 152, 270 }, // CreateDetailForm, case 257
            { 153, 470 }, // CreateConfirmationPrompt, case 457
            { 154, 493 }, // CreateToggleStepC, case 480
            { 155, 473 }, // CreateSharePrompt, case 460
            { 156, 497 }, // CreateCountStep, case 484
            { 157, 498 }, // CreateCountStepB, case 485
            { 158, 474 }, // CreateDismissPrompt, case 461
            { 159, 499 }, // CreateCountStepC, case 486
            { 160, 503 }, // CreateProfileStep, case 490
            { 161, 504 }, // CreateProfileStepB, case 491
            { 162, 505 }, // CreatePlainChoiceStep, case 492
            { 163, 506 }, // CreateLabeledChoiceStep, case 493
            { 164, 507 }, // CreateOptionalChoiceStep, case 494
            { 165, 569 }, // CreateWarningPage, case 556
            { 166, 577 }, // CreateCancelPage, case 564
            { 167, 468 }, // CreateTutorialPrompt, case 455
            { 168, 489 }, // CreateLabeledStep, case 476
            { 169, 490 }, // CreateLabeledStepB, case 477
            { 170, 121 }, // CreateMeasurementPage, case 108
            { 171, 122 }, // CreateConfirmPage, case 109
            { 172, 124 }, // CreateClosingPage, case 111
            { 173, 125 }, // CreateFeedbackPage, case 112
            { 174, 127 }, // CreateInfoPage, case 114
            { 175, 126 }, // CreateChoicePage, case 113
            { 176, 515 }, // CreateWarningStep, case 502
            { 177, 516 }, // CreateWarningStepB, case 503
            { 178, 517 }, // CreateProfileSummaryStep, case 504
            { 179, 518 }, // CreateProfileSummaryStepB, case 505
            { 180, 562 }, // CreateSizeRequirementPage, case 549
            { 181, 455 }, // CreateFallbackState, case 442
            { 182, 456 }, // CreateSurveyPrompt, case 443
            { 183, 457 }, // CreateReviewPrompt, case 444
            { 184, 443 }, // CreateLinkedReminderState, case 430
            { 185, 458 }, // CreateErrorPrompt, case 445
            { 186, 444 }, // CreateDismissState, case 431
            { 187, 459 }, // CreateRetryPrompt, case 446
            { 188, 479 }, // CreateConfirmStep, case 466
            { 189, 553 }, // CreateAccessoryPage, case 540
            { 190, 554 }, // CreateAccessoryReviewPage, case 541
            { 191, 555 }, // CreateOptionPage, case 542
            { 192, 566 }, // CreateStandardPage, case 553
            { 193, 556 }, // CreateOptionReviewPage, case 543
            { 194, 558 }, // CreateFolderDetailsPage, case 545
            { 195, 108 }, // CreateResultPrompt, case 95
            { 196, 568 }, // CreateErrorPage, case 555
            { 197, 372 }, // CreateAddressForm, case 359
            { 198, 542 }, // CreateSignatureQuestion, case 529
            { 199, 371 }, // CreateDefaultRangeForm, case 358
            { 200, 374 }, // CreateListPageForm, case 361
            { 201, 373 }, // CreateListForm, case 360
            { 202, 209 }, // BuildPrimaryYesNoPage, case 196
            { 203, 546 }, // CreateAlternatePage, case 533
            { 204, 583 }, // CreateFollowUpQuestion, case 570
            { 205, 581 }, // CreateSecondStepQuestion, case 568
            { 206, 592 }, // BuildDefaultPage, case 579
            { 207, 582 }, // CreateIntroductionQuestion, case 569
            { 208, 580 }, // CreateFirstStepQuestion, case 567
            { 209, 584 }, // CreateOptionalQuestion, case 571
            { 210, 585 }, // CreateFormattedQuestion, case 572
            { 211, 586 }, // CreateLinkedQuestion2, case 573
            { 212, 587 }, // CreateMultiChoiceQuestion, case 574
            { 213, 593 }, // BuildAlternatePage, case 580
            { 214, 713 }, // CreateErrorPage, case 700
            { 216, 12 },  // a start of the flattened loops (InstallStepHandler, Session); a record, c(46) a state
            { 218, 11 },  // a jump of InstallStepHandler's flattened loops
            { 219, 48 },  // keeps the values distinct
            { 220, 38 },  // case 25, no builder: the first page ReportFlagState queues
            { 221, 143 }, // keeps the values distinct
            { 222, 144 }, // keeps the values distinct
            { 223, 714 }, // CreateWidthPage, case 701
            { 224, 33 },  // case 20, no builder; BuildDescription wants c(225) = c(224) + 1 < c(16)
            { 225, 34 },  // case 21, no builder
            { 226, 162 }, // keeps the values distinct
            { 227, 715 }, // CreateHeightPage, case 702
            { 228, 91 },  // CreateShortPrompt, case 78
            { 229, 93 },  // CreateReportPrompt, case 80
            { 230, 94 },  // CreateSummaryPrompt, case 81
            { 231, 716 }, // CreateDepthPage, case 703
            { 232, 35 },  // case 22, no builder; BuildDescription wants c(232) > c(225), c(233) = c(232) + 1
            { 233, 36 },  // case 23, no builder; and c(234) = c(232) + 2
            { 234, 37 },  // case 24, no builder
            { 235, 717 }, // CreateLimitPage, case 704
            { 236, 100 }, // CreateFieldPrompt, case 87
            { 237, 101 }, // CreateGroupPrompt, case 88
            { 238, 102 }, // CreateLinkedPrompt, case 89
            { 239, 103 }, // CreateNotePrompt, case 90
            { 240, 183 }, // keeps the values distinct
            { 241, 193 }, // keeps the values distinct
            { 242, 237 }, // keeps the values distinct
            { 243, 617 }, // CreateReadyPage, case 604
            { 244, 247 }, // keeps the values distinct
            { 245, 279 }, // keeps the values distinct
            { 247, 204 }, // CreateStandardOptionalSection, case 191
            { 248, 519 }, // CreateStandardQuestion, case 506
            { 249, 190 }, // BuildRefundForm, case 177
            { 250, 233 }, // BuildSummaryForProduct, case 220
            { 251, 200 }, // CreateAlternateSection, case 187
            { 253, 280 }, // keeps the values distinct
            { 254, 560 }, // CreateProgressPage, case 547
            { 255, 561 }, // CreateRetryPage, case 548
            { 256, 551 }, // CreateRequiredPage, case 538
            { 265, 557 }, // CreateFolderPage, case 544
            { 266, 559 }, // CreateSizePage, case 546
            { 268, 331 }, // keeps the values distinct
            { 269, 69 },  // CreateRangeQuestion, case 56
            { 270, 590 }, // CreatePdfQuestion, case 577
            { 271, 71 },  // CreateMinMaxQuestion, case 58
            { 272, 589 }, // CreateDurationQuestion, case 576
            { 273, 416 }, // CreateSetupState, case 403
            { 274, 333 }, // keeps the values distinct
            { 275, 594 }, // BuildSelectionPage, case 581
            { 278, 521 }, // CreateSimpleQuestion2, case 508
            { 279, 537 }, // CreateDefaultNoteQuestion, case 524
            { 280, 541 }, // CreateCheckQuestion, case 528
            { 282, 195 }, // BuildIntroSection, case 182
            { 283, 749 }, // CreatePathPage, case 736
            { 284, 67 },  // CreateDefaultQuestion, case 54
            { 285, 68 },  // CreateFieldQuestion, case 55
            { 288, 755 }, // CreateAbortPage, case 742
            { 289, 61 },  // CreateWelcome, case 48
            { 290, 464 }, // CreateAccountPrompt, case 451
            { 291, 425 }, // CreateDefaultFieldState, case 412
            { 292, 440 }, // CreateDeferState, case 427
            { 293, 74 },  // CreateDefaultTextQuestion, case 61
            { 294, 62 },  // CreateAcceptance, case 49
            { 295, 79 },  // BuildFromContext, case 66
            { 296, 76 },  // CreateDefaultTitledQuestion, case 63
            { 297, 432 }, // CreateLinkedState, case 419
            { 298, 433 }, // CreateNoticeState, case 420
            { 299, 75 },  // CreateContextualQuestion, case 62
            { 300, 427 }, // CreatePrimaryWarningState, case 414
            { 301, 429 }, // CreateTertiaryWarningState, case 416
            { 302, 428 }, // CreateSecondaryWarningState, case 415
            { 303, 435 }, // CreateChoiceAltState, case 422
            { 304, 437 }, // CreateToggleState, case 424
            { 305, 439 }, // CreateLinkedSkipState, case 426
            { 306, 446 }, // CreateReviewToggleState, case 433
            { 307, 448 }, // CreateLinkedCompleteState, case 435
            { 308, 449 }, // CreateCloseState, case 436
            { 309, 452 }, // CreateLinkedArchiveState, case 439
            { 310, 453 }, // CreateRestoreState, case 440
            { 311, 461 }, // CreateExitPrompt, case 448
            { 312, 463 }, // CreateHelpPrompt, case 450
            { 313, 83 },  // CreateSizedPrompt, case 70
            { 314, 81 },  // CreateDefaultForm2, case 68
            { 315, 334 }, // keeps the values distinct
            { 316, 105 }, // CreateNamedChoicePrompt, case 92
            { 317, 419 }, // CreateRangeState, case 406
            { 318, 520 }, // CreateDefaultStatusQuestion, case 507
            { 319, 418 }, // CreateScoreState, case 405
            { 320, 563 }, // CreateSpacePage, case 550
            { 321, 564 }, // CreateSpaceWarningPage, case 551
            { 322, 509 }, // CreateFailStep, case 496
            { 323, 511 }, // CreateNoticeStep, case 498
            { 324, 526 }, // CreateContactQuestion2, case 513
            { 325, 508 }, // CreatePassStep, case 495
            { 326, 510 }, // CreateWarnStep, case 497
            { 327, 327 }, // BuildExerciseExtendedPage, case 314
            { 328, 522 }, // CreateAnswerQuestion, case 509
            { 329, 523 }, // CreateAlternateAnswerQuestion, case 510
            { 330, 321 }, // BuildLifestylePage, case 308
            { 331, 598 }, // CreateOptionsPage, case 585
            { 332, 403 }, // CreateFollowUpForRecord, case 390
            { 333, 530 }, // CreateFollowUpQuestion, case 517
            { 334, 548 }, // CreateConfirmPage, case 535
            { 335, 529 }, // CreateReplyQuestion, case 516
            { 336, 547 }, // CreateWelcomePage, case 534
            { 337, 550 }, // CreateOptionalPage, case 537
            { 338, 482 }, // CreateDefaultRangeStep, case 469
            { 339, 480 }, // CreateDefaultFieldStep, case 467
            { 340, 739 }, // CreateUploadState, case 726
            { 341, 481 }, // CreateDefaultInfoStep, case 468
            { 342, 595 }, // CreateNoticePage2, case 582
            { 343, 596 }, // CreateWarningPage2, case 583
            { 344, 543 }, // CreateDateQuestion, case 530
            { 345, 597 }, // CreateInfoPage2, case 584
            { 346, 536 }, // CreateValidatedQuestion, case 523
            { 347, 540 }, // CreateLinkedQuestion, case 527
            { 348, 527 }, // CreateAddressQuestion, case 514
            { 349, 533 }, // CreateFooterQuestion, case 520
            { 350, 532 }, // CreateSummaryQuestion2, case 519
            { 351, 549 }, // CreateSummaryPage2, case 536
            { 352, 552 }, // CreateCompletionPage, case 539
            { 353, 567 }, // CreateConfirmationPage, case 554
            { 354, 545 }, // CreateDefaultPage2, case 532
            { 355, 544 }, // CreateChoicePage, case 531
            { 356, 535 }, // CreateCommentQuestion, case 522
            { 357, 761 }, // CreateConfirmPage2, case 748
            { 358, 109 }, // CreateRequestNotice, case 96
            { 359, 112 }, // CreateTextPrompt, case 99
            { 360, 378 }, // CreateContactForm, case 365
            { 361, 472 }, // CreateNotePrompt2, case 459
            { 362, 571 }, // CreateDetailedReportPage, case 558
            { 363, 570 }, // CreateReportPage, case 557
            { 365, 294 }, // BuildDurationExtendedPage, case 281
            { 366, 367 }, // CreateLinkedInfoForm, case 354
            { 367, 534 }, // CreateRatingQuestion2, case 521
            { 368, 538 }, // CreateOptionalQuestion, case 525
            { 369, 369 }, // CreateLinkedContactForm, case 356
            { 370, 528 }, // CreatePhoneQuestion, case 515
            { 371, 539 }, // CreateNamedStatusQuestion, case 526
            { 372, 421 }, // CreateDiagnosisState, case 408
            { 373, 423 }, // CreateNotedDialogState, case 410
            { 374, 266 }, // CreateReminderForm, case 253
            { 375, 302 }, // BuildLocationExtendedPage, case 289
            { 376, 306 }, // BuildTriggerExtendedPage, case 293
            { 377, 310 }, // BuildHistoryExtendedPage, case 297
            { 378, 335 }, // keeps the values distinct
            { 379, 298 }, // BuildFrequencyExtendedPage, case 285
            { 380, 336 }, // keeps the values distinct
            { 381, 478 }, // CreateReviewStep, case 465
            { 382, 750 }, // CreatePairPage, case 737
            { 383, 483 }, // CreateNamedFieldStep, case 470
            { 384, 484 }, // CreateNamedInfoStep, case 471
            { 385, 485 }, // CreateNamedRangeStep, case 472
            { 386, 751 }, // CreateSinglePage, case 738
            { 387, 486 }, // CreateAddressFieldStep, case 473
            { 388, 487 }, // CreateAddressInfoStep, case 474
            { 389, 467 }, // CreateChoicePrompt, case 454
            { 390, 488 }, // CreateAddressRangeStep, case 475
            { 391, 223 }, // BuildRetryStatusPage, case 210
            { 392, 239 }, // CreateScoredForm, case 226
            { 393, 477 }, // CreateFeedbackPrompt, case 464
            { 394, 224 }, // BuildRollbackStatusPage, case 211
            { 395, 234 }, // BuildSessionPage, case 221
            { 396, 115 }, // CreateDefaultDetailPage, case 102
            { 397, 117 }, // CreateDefaultReviewPage, case 104
            { 398, 314 }, // BuildMedicationStopPage, case 301
            { 399, 316 }, // BuildMedicationNotesPage, case 303
            { 400, 318 }, // BuildMedicationAltStopPage, case 305
            { 401, 320 }, // BuildMedicationAltNotesPage, case 307
            { 402, 259 }, // CreateWelcomeForm, case 246
            { 403, 261 }, // CreateAccountForm, case 248
            { 404, 323 }, // BuildSleepExtendedPage, case 310
            { 405, 325 }, // BuildDietExtendedPage, case 312
            { 406, 329 }, // BuildSmokingExtendedPage, case 316
            { 407, 225 }, // BuildRestartStatusPage, case 212
            { 408, 469 }, // CreateOptionsPrompt, case 456
            { 409, 471 }, // CreateDetailPrompt2, case 458
            { 410, 491 }, // CreateToggleStep, case 478
            { 411, 495 }, // CreateSimpleStep, case 482
            { 412, 794 }, // keeps the values distinct (a record; c(518) is 412)
            { 413, 492 }, // CreateToggleStepB, case 479
            { 414, 494 }, // CreateLinkedStep, case 481
            { 415, 496 }, // CreateSimpleStepB, case 483
            { 424, 475 }, // CreateRatingPrompt, case 462
            { 425, 476 }, // CreateCancelPrompt, case 463
            { 426, 501 }, // CreateSimpleStepC, case 488
            { 427, 500 }, // CreateNamedLinkStep, case 487
            { 428, 502 }, // CreateSimpleStepD, case 489
            { 429, 573 }, // CreateSuccessPage, case 560
            { 430, 574 }, // CreateSkipPage, case 561
            { 431, 572 }, // CreateFailurePage, case 559
            { 432, 123 }, // CreateFinalPage, case 110
            { 433, 131 }, // CreatePatientSurvey, case 118
            { 434, 132 }, // CreateContactSurvey, case 119
            { 437, 347 }, // keeps the values distinct
            { 438, 70 },  // CreateInfoQuestion, case 57
            { 439, 150 }, // CreateConfirmPage3, case 137
            { 440, 17 },  // CreateIntroPage2, case 4
            { 442, 19 },  // a jump of the flattened loops (InstallStepHandler, Session)
            { 444, 360 }, // keeps the values distinct
            { 445, 21 },  // CreateChecklistPage, case 8
            { 448, 85 },  // a start of InstallStepHandler's flattened loops; as a record cleared with c(74)
            { 453, 167 }, // BuildOptionListPage, case 154
            { 454, 54 },  // CreateErrorForm, case 41
            { 455, 176 }, // BuildSubmitForm, case 163
            { 456, 199 }, // CreateDefaultSection, case 186
            { 457, 172 }, // BuildStartForm, case 159
            { 458, 177 }, // BuildConfirmForm, case 164
            { 459, 173 }, // BuildResumeForm, case 160
            { 460, 178 }, // BuildPaymentForm, case 165
            // Index after c(12) in the arrays sized c(7).
            { 462, 7 },
            { 463, 769 }, // CreateErrorForVisit, case 756
            { 464, 134 }, // CreateSummaryReport, case 121
            { 465, 135 }, // CreateHistoryForm, case 122
            { 466, 136 }, // CreateExamForm, case 123
            { 467, 129 }, // CreateQuestionnaireYes, case 116
            { 468, 404 }, // CreateFailureState, case 391
            { 469, 405 }, // CreateRetryState, case 392
            { 470, 133 }, // CreateStatusReport, case 120
            { 471, 139 }, // CreateFirstReview, case 126
            { 472, 137 }, // CreateEmptyForm, case 124
            { 473, 138 }, // CreateReviewPage, case 125
            { 474, 140 }, // CreateSecondReview, case 127
            { 475, 142 }, // CreateOptionsPage2, case 129
            { 476, 145 }, // CreateSummaryPage2, case 132
            { 478, 148 }, // CreateErrorPage2, case 135
            { 479, 149 }, // CreateAddressPage, case 136
            { 480, 151 }, // CreateReviewPage2, case 138
            { 481, 152 }, // CreateIntroPage3, case 139
            { 482, 407 }, // CreateOfflineState, case 394
            { 483, 408 }, // CreateCancelledState, case 395
            { 484, 370 }, // keeps the values distinct
            { 485, 157 }, // BuildIntroPage, case 144
            { 486, 159 }, // BuildFormPage, case 146
            { 487, 393 }, // keeps the values distinct
            { 488, 161 }, // BuildSubjectPage, case 148
            { 489, 163 }, // BuildSummaryPage, case 150
            { 491, 165 }, // BuildRatingPage, case 152
            { 492, 166 }, // BuildNotePage, case 153
            { 493, 168 }, // BuildConfirmPage, case 155
            { 494, 706 }, // CreateErrorForItem, case 693
            { 495, 712 }, // CreateErrorForAccount, case 699
            { 496, 179 }, // BuildSummaryForm, case 166
            { 497, 733 }, // CreateTrialEnded, case 720
            { 499, 180 }, // BuildErrorForm, case 167
            { 500, 184 }, // BuildAttachmentForm, case 171
            { 501, 185 }, // BuildSignatureForm, case 172
            { 502, 394 }, // keeps the values distinct
            { 503, 395 }, // keeps the values distinct
            { 504, 388 }, // case 375, no builder: a page of ApplyEndState
            { 505, 389 }, // case 376, no builder: a page of ApplyCompletionState
            { 506, 187 }, // BuildClosingForm, case 174
            { 507, 188 }, // BuildAddressForm, case 175
            { 508, 189 }, // BuildIdentityForm, case 176
            { 509, 390 }, // case 377, no builder: a page of ApplyTypeState
            { 510, 192 }, // BuildDocumentSection, case 179
            { 511, 194 }, // BuildAttachmentSection, case 181
            { 512, 411 }, // CreateDetailsForVisit, case 398
            { 513, 206 }, // BuildDetailChoicePage, case 193
            { 514, 207 }, // BuildProductChoicePage, case 194
            { 516, 340 }, // BuildErrorReport, case 327
            { 517, 341 }, // BuildWarningForm, case 328
            { 518, 412 }, // CreateSummaryForVisit, case 399
            { 519, 208 }, // BuildTwoOptionPage, case 195
            { 520, 212 }, // BuildInfoListPage, case 199
            { 521, 250 }, // CreateFourChoiceForm, case 237
            { 522, 251 }, // CreateFiveChoiceForm, case 238
            { 523, 252 }, // CreateThreeChoiceForm, case 239
            { 524, 153 }, // CreateInterestsPage, case 140
            { 525, 241 }, // CreateDefaultAccessSection, case 228
            { 526, 375 }, // CreateMultiChoiceForm, case 362
            { 527, 272 }, // CreateGuideForm, case 259
            { 528, 273 }, // CreateRatingForm, case 260
            { 529, 275 }, // CreateResultForm, case 262
            { 530, 278 }, // CreateErrorForm, case 265
            { 531, 285 }, // BuildDemographicsPage, case 272
            { 533, 358 }, // BuildIntroForm, case 345
            { 535, 52 },  // CreateContactForm2, case 39
            { 536, 286 }, // BuildTermsPage, case 273
            { 537, 288 }, // BuildRespondentSummaryPage, case 275
            { 538, 289 }, // BuildRespondentDetailPage, case 276
            { 539, 290 }, // BuildReviewPage, case 277
            { 540, 291 }, // BuildConfirmationPage, case 278
            { 541, 292 }, // BuildErrorPage, case 279
            { 543, 339 }, // BuildSyncForm, case 326
            { 544, 359 }, // CreateSurveyPage, case 346
            { 546, 413 }, // CreateSelectionForm, case 400
            { 547, 414 }, // CreateChoiceForm, case 401
            { 548, 726 }, // CreateDuplicateState, case 713
            { 549, 346 }, // BuildDetailReport, case 333
            { 550, 734 }, // CreateInviteState, case 721
            { 551, 351 }, // BuildRecordForm, case 338
            // The air supply settled (ReportTextState, ReportAccessState): chapter 5 closes on it,
            // EState.petitbois_menuiseries_pose_pose; also a record (CreateContactForm).
            { 552, 903 },
            { 553, 352 }, // BuildSearchForm, case 339
            { 554, 353 }, // BuildApplianceForm, case 340
            { 555, 362 }, // CreateBlankForm2, case 349
            { 556, 356 }, // BuildSignatureForm2, case 343
            { 557, 727 }, // CreatePaymentPending, case 714
            { 558, 531 }, // keeps the values distinct
            { 559, 210 }, // BuildSecondaryYesNoPage, case 197
            { 560, 211 }, // BuildInfoChoicePage, case 198
            { 561, 363 }, // CreateSummaryForm2, case 350
            { 562, 377 }, // CreatePromptForm, case 364
            { 563, 579 }, // keeps the values distinct
            { 564, 205 }, // CreateLocalizedOptionalSection, case 192
            { 566, 612 }, // keeps the values distinct
            { 567, 613 }, // keeps the values distinct
            { 568, 614 }, // keeps the values distinct
            { 569, 396 }, // CreateWarningForVisit, case 383
            { 570, 398 }, // CreateInfoForVisit, case 385
            { 571, 399 }, // CreateNoticeForVisit, case 386
            { 572, 402 }, // CreateReminderForVisit, case 389
            { 573, 397 }, // CreateAlertForVisit, case 384
            { 574, 400 }, // CreateCautionForVisit, case 387
            { 575, 796 }, // keeps the values distinct
            { 576, 784 }, // keeps the values distinct
            { 577, 772 }, // CreateDeclineForm, case 759
            { 578, 55 },  // CreateSummaryForm, case 42
            { 579, 203 }, // BuildShortChoiceSection, case 190
            { 580, 146 }, // CreateFieldsPage, case 133
            { 581, 202 }, // BuildMultiChoiceSection, case 189
            { 582, 274 }, // CreateCompletionForm, case 261
            { 583, 728 }, // CreatePaymentFailed, case 715
            { 584, 354 }, // BuildConfirmForm2, case 341
            { 585, 355 }, // BuildPhotoForm, case 342
            { 586, 56 },  // CreateRecordForm, case 43
            { 587, 158 }, // BuildChoicePage, case 145
            { 588, 622 }, // keeps the values distinct
            { 589, 688 }, // keeps the values distinct
            { 590, 708 }, // keeps the values distinct
            { 591, 719 }, // CreateNotFoundState, case 706
            { 592, 147 }, // CreateTotalsPage, case 134
            { 593, 743 }, // BuildDetailedChoicePrompt, case 730
            { 594, 169 }, // BuildDefaultStatusPage, case 156
            { 595, 174 }, // BuildDraftForm, case 161
            { 596, 170 }, // BuildRetryPage, case 157
            { 597, 175 }, // BuildReviewForm, case 162
            { 598, 155 }, // CreateClosingPage2, case 142
            { 599, 198 }, // BuildSummarySection, case 185
            { 600, 171 }, // BuildSurveyPage, case 158
            { 602, 406 }, // CreateTimeoutState, case 393
            { 603, 383 }, // CreateDefaultForm, case 370
            { 604, 24 },  // CreateSuccessPage, case 11
            { 605, 196 }, // BuildChoiceSection, case 183
            { 606, 197 }, // BuildRatingSection, case 184
            { 607, 87 },  // CreateNullCodePrompt, case 74
            { 608, 380 }, // CreateSignatureForm, case 367
            { 609, 381 }, // CreateScrollPanelForm, case 368
            { 610, 382 }, // CreatePaymentForm, case 369
            { 611, 774 }, // CreateNoticeForm, case 761
            { 612, 379 }, // CreateOptionsForm, case 366
            { 613, 63 },  // CreateDecline, case 50
            { 614, 65 },  // CreateChoiceDecline, case 52
            { 615, 773 }, // CreateMainForm, case 760
            { 616, 770 }, // CreateMenuForm, case 757
            { 617, 771 }, // CreateAgreementForm, case 758
            { 618, 338 }, // BuildStartForm, case 325
            { 619, 51 },  // CreateReportForm, case 38
            { 620, 710 }, // keeps the values distinct
            { 621, 729 }, // CreateRefundState, case 716
            { 622, 191 }, // BuildEmptyForm, case 178
            { 623, 711 }, // keeps the values distinct
            { 624, 342 }, // BuildNoticeReport, case 329
            { 625, 376 }, // CreateGreetingForm, case 363
            { 626, 731 }, // keeps the values distinct
            { 627, 415 }, // CreateRecordForm, case 402
            { 628, 744 }, // keeps the values distinct
            { 629, 386 }, // CreateChoiceWithInfo, case 373
            { 630, 387 }, // CreateInfoChoicePrompt, case 374
            { 631, 332 }, // BuildFeedbackPage, case 319
            { 632, 385 }, // CreateConfirmationChoices, case 372
            { 633, 384 }, // CreateCheckoutChoices, case 371
            { 634, 249 }, // CreateFinalSection, case 236
            { 635, 337 }, // BuildFinalPage, case 324
            { 636, 718 }, // CreatePermissionDenied, case 705
            { 637, 242 }, // CreateRecordSection, case 229
            { 638, 243 }, // CreateDefaultRecordSection, case 230
            { 639, 747 }, // keeps the values distinct
            { 640, 240 }, // CreateAccessSection, case 227
            { 641, 345 }, // BuildDeviceSummary, case 332
            { 642, 330 }, // BuildAlcoholPage, case 317
            { 643, 748 }, // keeps the values distinct
            { 644, 752 }, // keeps the values distinct
            { 645, 343 }, // BuildInfoForm, case 330
            { 646, 737 }, // CreateUserChoices, case 724
            { 647, 753 }, // keeps the values distinct
            { 648, 754 }, // keeps the values distinct
            { 649, 797 }, // keeps the values distinct
            { 650, 798 }, // keeps the values distinct
            { 651, 766 }, // keeps the values distinct
            { 652, 738 }, // CreateSaveState, case 725
            { 653, 767 }, // keeps the values distinct
            { 654, 236 }, // BuildLicensePage, case 223
            { 655, 238 }, // CreateBlankForm, case 225
            { 657, 246 }, // CreateReviewSection, case 233
            { 658, 248 }, // CreateDefaultReviewSection, case 235
            { 659, 244 }, // CreateSummarySection, case 231
            { 660, 245 }, // CreateDefaultSummarySection, case 232
            { 661, 216 }, // BuildFailedStatusPage, case 203
            { 663, 221 }, // BuildUpdateStatusPage, case 208
            { 664, 235 }, // BuildFieldInputPage, case 222
            { 665, 276 }, // CreateHelpForm, case 263
            { 667, 201 }, // BuildConfirmSection, case 188
            { 669, 271 }, // CreateRetryForm, case 258
            { 670, 265 }, // CreateArchiveForm, case 252
            { 671, 721 }, // CreateSessionExpired, case 708
            { 672, 720 }, // CreateLoginRequired, case 707
            { 673, 344 }, // BuildDeviceReport, case 331
            { 675, 277 }, // CreateContactForm3, case 264
            { 677, 282 }, // CreateIntroForm, case 269
            { 678, 283 }, // BuildIntroPage2, case 270
            { 679, 284 }, // BuildConsentPage, case 271
            { 681, 287 }, // BuildContactPage, case 274
            { 682, 357 }, // BuildCompletionForm, case 344
            { 683, 53 },  // CreateAddressForm, case 40
            { 684, 1000 }, // a marker the trackers carry; no record
            { 685, 604 }, // CreateStateWithDetailsPrompt, case 591
            { 686, 599 }, // CreateFormattedPrompt, case 586
            { 687, 740 }, // CreateDownloadState, case 727
            { 688, 741 }, // CreateExportState, case 728
            { 689, 606 }, // CreateLinkedPrompt, case 593
            { 690, 609 }, // CreateReportState, case 596
            { 691, 909 }, // a marker the trackers carry
            { 692, 603 }, // CreateNamedStatePrompt, case 590
            { 693, 605 }, // CreateTextStatePrompt, case 592
            { 694, 620 }, // CreateLocalFormattedPrompt, case 607
            { 695, 601 }, // CreateDefaultStatePrompt, case 588
            { 696, 746 }, // CreateStateOnlyPrompt, case 733
            { 697, 742 }, // case 729, no builder: the flag InstallerPipeline asks between c(593) and c(702)
            { 698, 600 }, // CreateSimpleTextPrompt, case 587
            { 700, 602 }, // CreateFormattedStatePrompt, case 589
            { 701, 50 },  // CreateResultForAccount, case 37
            { 702, 745 }, // BuildAltChoicePrompt, case 732
            // Also the web status of an update that conflicts with the server's copy.
            { 703, 409 }, // CreateShareState, case 396; the conflict status DossierSyncService checks
            { 706, 779 }, // keeps the values distinct
            { 707, 22 },  // a jump of InstallStepHandler's flattened loops
            { 708, 84 },  // CreateTwoChoiceDefault, case 71
            // The lower bound of an entry in negative mode, whose upper bound is c(1): a negative
            // number.
            { 710, -710 },
            { 711, 608 }, // BuildOptionsPrompt, case 595
            { 712, 525 }, // CreateTextQuestion, case 512
            { 713, 588 }, // CreateCheckboxQuestion, case 575
            { 714, 756 }, // CreateCompletePage, case 743
            { 715, 757 }, // CreateRestartPage, case 744
            { 716, 758 }, // CreateFailurePage, case 745
            { 717, 759 }, // CreateRetryPage2, case 746
            { 718, 760 }, // CreateSkipPage, case 747
            { 719, 762 }, // CreateTimeoutPage, case 749
            { 720, 763 }, // CreateOfflinePage, case 750
            { 721, 616 }, // CreateCountPage, case 603
            { 722, 764 }, // CreateHelpPage, case 751
            { 723, 765 }, // CreateAboutPage, case 752
            { 724, 23 },  // CreateFinishPage2, case 10
            { 727, 213 }, // BuildReadyStatusPage, case 200
            { 728, 214 }, // BuildRunningStatusPage, case 201
            { 729, 215 }, // BuildPausedStatusPage, case 202
            { 730, 217 }, // BuildCancelledStatusPage, case 204
            { 731, 218 }, // BuildNamedFailurePage, case 205
            { 732, 219 }, // BuildNamedWarningPage, case 206
            { 733, 220 }, // BuildSkippedStatusPage, case 207
            { 734, 222 }, // BuildWaitingStatusPage, case 209
            { 735, 226 }, // BuildVerifyStatusPage, case 213
            { 736, 227 }, // BuildCompleteStatusPage, case 214
            { 737, 228 }, // BuildMessageReadyPage, case 215
            { 738, 229 }, // BuildMessageRunningPage, case 216
            { 739, 230 }, // BuildMessagePausedPage, case 217
            { 740, 231 }, // BuildMessageFailedPage, case 218
            { 741, 232 }, // BuildMessageCancelledPage, case 219
            { 742, 348 }, // BuildServiceReport, case 335
            { 743, 349 }, // BuildServiceSummary, case 336
            { 744, 627 }, // CreateDetailedMessageDefault, case 614
            { 745, 628 }, // CreateActionPromptDefault, case 615
            { 746, 722 }, // CreateUpdateAvailable, case 709
            { 747, 723 }, // CreateMaintenanceState, case 710
            { 748, 724 }, // CreateLimitReached, case 711
            { 749, 725 }, // CreateQuotaExceeded, case 712
            { 750, 730 }, // CreateVerificationState, case 717
            { 751, 732 }, // CreateSubscriptionState, case 719
            { 752, 735 }, // CreateNetworkWarning, case 722
            { 753, 736 }, // CreateSyncState, case 723
            { 754, 607 }, // CreateGreetingPrompt, case 594
            { 755, 610 }, // CreateHeadlinePrompt, case 597
            { 756, 611 }, // CreateDualFormatPrompt, case 598
            { 757, 615 }, // CreateGroupFormattedPrompt, case 602
            { 758, 618 }, // CreatePlainPrompt, case 605
            { 759, 619 }, // CreateStatusPrompt, case 606
            { 760, 621 }, // CreateFormattedNotice, case 608
            { 761, 623 }, // CreateNoticePrompt, case 610
            { 762, 624 }, // CreateAlertPrompt, case 611
            { 763, 625 }, // CreateHeadedFormatPrompt, case 612
            { 764, 626 }, // BuildFullChoicePrompt, case 613
            { 765, 632 }, // CreateDetailedMessageB, case 619
            { 766, 641 }, // CreateDetailedMessageD, case 628
            { 767, 629 }, // CreateChoicePromptDefault, case 616
            { 768, 630 }, // CreateSelectionPromptDefault, case 617
            { 769, 631 }, // CreatePrefixedPrompt, case 618
            { 770, 633 }, // CreateActionPromptB, case 620
            { 771, 634 }, // CreateChoicePromptB, case 621
            { 772, 635 }, // CreateSelectionPromptB, case 622
            { 773, 636 }, // CreatePrefixedPromptB, case 623
            { 774, 781 }, // keeps the values distinct
            { 775, 637 }, // CreateDetailedMessageC, case 624
            { 777, 638 }, // CreateActionPromptC, case 625
            { 779, 639 }, // CreateSelectionPromptC, case 626
            { 781, 640 }, // CreatePrefixedPromptC, case 627
            { 784, 642 }, // CreateActionPromptD, case 629
            { 786, 643 }, // CreateSelectionPromptD, case 630
            { 788, 644 }, // CreatePrefixedPromptD, case 631
            { 790, 645 }, // CreateDetailedMessageE, case 632
            { 792, 646 }, // CreateActionPromptE, case 633
            { 794, 647 }, // CreateSelectionPromptE, case 634
            { 796, 648 }, // CreatePrefixedPromptE, case 635
            { 797, 649 }, // CreateWelcomePage, case 636
            { 798, 650 }, // CreateWelcomeAltPage, case 637
            { 800, 651 }, // CreateConsentPage, case 638
            { 802, 652 }, // CreateEvaluatedPage, case 639
            { 804, 653 }, // CreateSummaryPage, case 640
            { 806, 654 }, // CreateReviewPage, case 641
            { 808, 655 }, // CreateTargetPage, case 642
            { 810, 656 }, // CreateFinishPage, case 643
            { 812, 657 }, // CreateWelcomeRetryPage, case 644
            { 814, 658 }, // CreateWelcomeAltRetryPage, case 645
            { 816, 659 }, // CreateConsentAltPage, case 646
            { 818, 660 }, // CreateEvaluatedConsentPage, case 647
            { 820, 661 }, // CreateSummaryAltPage, case 648
            { 822, 662 }, // CreateReviewAltPage, case 649
            { 824, 663 }, // CreateTargetAltPage, case 650
            { 826, 664 }, // CreateFinishAltPage, case 651
            { 828, 665 }, // CreateReviewThirdPage, case 652
            { 830, 666 }, // CreateTargetThirdPage, case 653
            { 832, 667 }, // CreateFinishThirdPage, case 654
            { 834, 668 }, // CreateReviewFourthPage, case 655
            { 836, 669 }, // CreateTargetFourthPage, case 656
            { 838, 670 }, // CreateFinishFourthPage, case 657
            { 840, 671 }, // CreateWelcomeFifthPage, case 658
            { 842, 672 }, // CreateWelcomeSixthPage, case 659
            { 844, 673 }, // CreateConsentFifthPage, case 660
            { 846, 674 }, // CreateEvaluatedSummaryPage, case 661
            { 848, 675 }, // CreateSummarySecondPage, case 662
            { 850, 676 }, // CreateReviewFifthPage, case 663
            { 852, 677 }, // CreateTargetFifthPage, case 664
            { 854, 678 }, // CreateFinishFifthPage, case 665
            { 856, 679 }, // BuildOptionsPage, case 666
            { 858, 680 }, // CreateDefaultPage, case 667
            { 860, 681 }, // CreateYesLabelledPage, case 668
            { 862, 682 }, // CreateYesSimplePage, case 669
            { 864, 683 }, // CreateNoLabelledPage, case 670
            { 866, 684 }, // CreateNoSimplePage, case 671
            { 868, 685 }, // CreateDetailPage, case 672
            { 870, 686 }, // CreateNoticePage, case 673
            { 872, 687 }, // CreateOptionsListPage, case 674
            { 876, 689 }, // CreateConditionalPage, case 676
            { 878, 690 }, // CreateConditionalYesPage, case 677
            { 880, 691 }, // CreateEvaluatedWelcomePage, case 678
            { 882, 692 }, // CreateConditionalConsentPage, case 679
            { 884, 693 }, // CreateConditionalReviewPage, case 680
            { 886, 694 }, // CreateEvaluatedTargetPage, case 681
            { 888, 695 }, // CreateConditionalFinishPage, case 682
            { 890, 696 }, // CreateBlankQuestion, case 683
            { 892, 698 }, // CreateIntroQuestion, case 685
            { 893, 699 }, // CreateConsentQuestion, case 686
            { 894, 700 }, // CreateContactQuestion, case 687
            { 895, 701 }, // CreatePaymentQuestion, case 688
            { 896, 702 }, // CreateReviewQuestion, case 689
            { 897, 703 }, // CreateSummaryQuestion, case 690
            { 898, 704 }, // CreateFeedbackQuestion, case 691
            { 899, 705 }, // CreateExitQuestion, case 692
            { 900, 707 }, // CreateThanksQuestion, case 694
            // ServicePointManager.SecurityProtocol takes a defined protocol: TLS 1.2.
            { 911, (int)System.Net.SecurityProtocolType.Tls12 },
            // OnOptionsItemSelected: the toolbar's home button (Android.Resource.Id.Home).
            { 965, 16908332 },
        };

        /// <summary>
        /// Position -> value of the float table.
        /// </summary>
        private static readonly SortedDictionary<int, float> Floats = new SortedDictionary<int, float>
        {
            // Divisor of the dimensions sent to the calculation (millimetres to metres) and the
            // usual upper limit of a dimension entry, above its lower limits e(17).
            { 12, 1000f },
            // FormFactory.DefaultScoreMin, the minimum of every choice that sets none: entries
            // from zero up pass it.
            { 39, 0f },
            // Choix.maxf when none is set, which ParseFloatInRange reads as no upper limit.
            { 41, float.MaxValue },
            // IsWithinTolerance: how near the maximum an entry may come.
            { 51, 0.001f },
        };

        /// <summary>
        /// Position -> value of the double table.
        /// </summary>
        private static readonly SortedDictionary<int, double> Doubles = new SortedDictionary<int, double>
        {
            // Area of a circle or ring from its diameters: pi * d * d / 4.
            { 2, Math.PI },
            { 3, 4d },
            // Opacity of the licences popup's content, at most 1.
            { 22, 1d },
        };

        public static int c(int index)
        {
            int value;
            return Ints.TryGetValue(index, out value) ? value : index;
        }

        public static int Get(int index)
        {
            return c(index);
        }

        public static int GetInt(int index)
        {
            return c(index);
        }

        public static float e(int index)
        {
            float value;
            return Floats.TryGetValue(index, out value) ? value : index;
        }

        public static float GetFloat(int index)
        {
            return e(index);
        }

        /// <summary>
        /// The float table: GetValue(12) is a choice's maxf as e(12) is, and GetValue(0) is the
        /// zero that a count must exceed.
        /// </summary>
        public static float GetValue(int index)
        {
            return e(index);
        }

        public static double f(int index)
        {
            double value;
            return Doubles.TryGetValue(index, out value) ? value : index;
        }

        public static double GetFactor(int index)
        {
            return f(index);
        }

        public static double GetDouble(int index)
        {
            return f(index);
        }
    }
}
