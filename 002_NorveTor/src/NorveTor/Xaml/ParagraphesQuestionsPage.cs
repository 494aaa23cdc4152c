/*
 * Lists the given questions with the answers held in the app's client state, and opens a question
 * flow for the row tapped. The list is rebuilt from that state each time the page appears. A tap
 * builds a fresh StateTracker and passes it to QuestionFlow.ShowNextPage with a handler bound to
 * the same report.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using App;
using static App.FormFactory;

using NorveTor.Internal;



namespace NorveTor.Xaml
{
	public partial class ParagraphesQuestionsPage : MyContentPage
	{

		public struct Item
		{
			public EState State { get; set; }

			public String Question { get; set; }

			public String Answer { get; set; }

			public int PageIndex { get; set; }
		}

		public ParagraphesQuestionsPage(string title, List<Question> questions, EState chapitreParent)
		{
			_report = MainApp.GetInstance().clientState;
			_questions = questions;
			InitializeComponent();
			this.Title = title;
			aa.ItemSelected += delegate(object sender, SelectedItemChangedEventArgs e) {
				if (null != e.SelectedItem)
				{
					StateTracker state = new StateTracker();
					var item = (Item)e.SelectedItem;
					// A nonzero page index tracks the parent chapter and then that index as a
					// state; a zero index tracks only the item's own state.
					if (0 != item.PageIndex)
					{
						state.AddState(chapitreParent);
						state.AddState((EState)item.PageIndex);
					}
					else
					{
						state.AddState(item.State);
					}
					// Clearing the selection lets the same row be tapped again; the null selection
					// this raises is skipped by the check above.
					aa.SelectedItem = null;
					QuestionFlow.ShowNextPage(this, new InstallStepHandler { Session = _report }, state, null, null, ConstantProvider.Get(1) != 0);
				}
			};
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			List<Item> q = new List<Item>();

			foreach (var question in _questions)
			{

				try
				{
					var AnswerCurrent = _report.GetAnswer(question);
					q.Add(new Item
					{
						Question = ((int)StringTable.DefaultFlags >= ConstantProvider.Get(3)) ? String.Format("clé {0}: {1}", question.State, question.Note) : question.Note,
						Answer = AnswerCurrent,
						State = question.State,
						PageIndex = question.Index,
					});
				}
				catch (Exception)
				{
					// Any failure reading the answer is reported as this exception, without the
					// original one attached as its inner exception.
					throw new ArgumentException(String.Format("Programming error: Question [{0}] exists twice in the database", question.State));
				}
			}

			aa.ItemsSource = q;
		}


		private List<Question> _questions;
		private ProjectReport _report;
	}
}
