/*
 * Builds display texts (a numeric code, a title, a subtitle and a detail line) from a
 * ProjectReport, pulling format strings from StringResources by index and numbers from
 * ConstantProvider. CreateSummary, CreateDetailed and CreateForecast each use HasFieldFlag to
 * choose between an answer-based and a flag-based builder. Each of those three pairs first
 * computes a floor, from a float field's thresholds, from Amount, or from both. The floor is then
 * combined with report.Quantity. The remaining public builders format compact, short-summary, text
 * and wind reports directly. The builders keep no state, and ForecastText holds each result
 * unchanged after construction.
 */
using System;
namespace App
{
    internal class ForecastTextBuilder
    {
        /// <summary>
        /// A report that has the field kind tested by HasFieldFlag gets the flag-based text; any
        /// other report gets the answer-based text. CreateDetailed and CreateForecast make the same
        /// choice and differ only in their floor and resources.
        /// </summary>
        public static ForecastText CreateSummary(ProjectReport report)
        {
            if (!HasFieldFlag(report))
            {
                return BuildSummaryFromAnswer(report);
            }
            return BuildSummaryWithFlag(report);
        }
        private static bool HasFieldFlag(ProjectReport report)
        {
            // All three Create methods call this one test, so changing these arguments changes
            // which branch every one of them takes.
            return report.HasFieldKind((RecordState)ConstantProvider.c(4), (FieldFlags)ConstantProvider.c(5));
        }
        private static int GetSummaryMinimum(ProjectReport report)
        {
            int minimum;
            // The bounds are tested in ascending order and the first one the ratio does not exceed
            // picks the tier. Because the tests use <=, a ratio exactly on a bound gets that
            // bound's tier. A ratio above the third bound falls through to the last tier.
            float ratio = report.GetFieldFloat((RecordState)ConstantProvider.c(0));
            if (ratio <= ConstantProvider.e(1))
            {
                minimum = ConstantProvider.c(437);
            }
            else if (ratio <= ConstantProvider.e(2))
            {
                minimum = ConstantProvider.c(438);
            }
            else if (ratio <= ConstantProvider.e(3))
            {
                minimum = ConstantProvider.c(236);
            }
            else {
                minimum = ConstantProvider.c(439);
            }
            return minimum;
        }
        private static ForecastText BuildSummaryFromAnswer(ProjectReport report)
        {
            int minimum = GetSummaryMinimum(report);
            int computed = report.Quantity;
            // Value is the larger of floor and quantity. For example, with a minimum of 10 and a
            // quantity of 7, value is 10 and the answer-specific title below is skipped because 7
            // < 10.
            int value = System.Math.Max(minimum, computed);
            string title = "";
            int code = ConstantProvider.c(1);
            // The answer-specific title is used only when the quantity reaches the floor and the
            // stored answer for this state has the matching Id. Its code is then the raw quantity,
            // which equals value in that case.
            if (computed >= minimum)
            {
                QuestionView.Answer answer = report.GetState((RecordState)ConstantProvider.c(4));
                if ((int)answer.Id == ConstantProvider.c(3))
                {
                    code = computed;
                    title = string.Format(StringResources.a(14894), answer.FirstText, computed);
                }
            }
            // In every other case the title is still empty, so both the fallback title and the
            // code use the clamped value.
            if (title.Equals(""))
            {
                code = value;
                title = string.Format(StringResources.a(15315), value);
            }
            string subtitle = string.Format(StringResources.a(15304), value);
            // The detail field simply repeats the title.
            return new ForecastText(code, title, subtitle, title);
        }
        private static ForecastText BuildSummaryWithFlag(ProjectReport report)
        {
            int minimum = GetSummaryMinimum(report);
            // This title shows the floor itself, while the code below still takes the larger of
            // floor and quantity.
            string title = string.Format(StringResources.a(15184), minimum, report.State.Hint);
            string subtitle = string.Format(StringResources.a(15208), minimum, report.State.GetDetailText(), report.State.Hint);
            int code;
            if (minimum > report.Quantity)
            {
                code = minimum;
            }
            else {
                code = report.Quantity;
            }
            string codeText = code.ToString();
            // The detail line is the numeric code followed by a fixed resource suffix, unlike the
            // answer-based builders, which reuse the title.
            return new ForecastText(code, title, subtitle, codeText + StringResources.a(14525));
        }
        public static ForecastText CreateDetailed(ProjectReport report)
        {
            if (!HasFieldFlag(report))
            {
                return BuildDetailedFromAnswer(report);
            }
            return BuildDetailedWithFlag(report);
        }
        private static int GetDetailedMinimum(ProjectReport report)
        {
            // Integer division truncates, so an Amount of 7 divided by 2 would give 3. The result
            // is never allowed below the fixed lower bound.
            return System.Math.Max(report.Amount / ConstantProvider.c(5), ConstantProvider.c(251));
        }
        private static ForecastText BuildDetailedFromAnswer(ProjectReport report)
        {
            int minimum = GetDetailedMinimum(report);
            int computed = report.Quantity;
            int value = System.Math.Max(minimum, computed);
            string title = "";
            int code = ConstantProvider.c(1);
            if (computed >= minimum)
            {
                QuestionView.Answer answer = report.GetState((RecordState)ConstantProvider.c(4));
                if ((int)answer.Id == ConstantProvider.c(3))
                {
                    code = computed;
                    title = string.Format(StringResources.a(14894), answer.FirstText, computed);
                }
            }
            if (title.Equals(""))
            {
                code = value;
                title = string.Format(StringResources.a(15315), value);
            }
            // This differs from the summary variant only in the floor it uses and in this subtitle
            // resource.
            string subtitle = string.Format(StringResources.a(14519), value);
            return new ForecastText(code, title, subtitle, title);
        }
        private static ForecastText BuildDetailedWithFlag(ProjectReport report)
        {
            int minimum = GetDetailedMinimum(report);
            string title = string.Format(StringResources.a(15184), minimum, report.State.Hint);
            // Unlike BuildSummaryWithFlag, this subtitle leaves out the state's detail text.
            string subtitle = string.Format(StringResources.a(14383), minimum, report.State.Hint);
            int code;
            if (minimum > report.Quantity)
            {
                code = minimum;
            }
            else {
                code = report.Quantity;
            }
            string codeText = code.ToString();
            return new ForecastText(code, title, subtitle, codeText + StringResources.a(14525));
        }
        public static ForecastText CreateForecast(ProjectReport report)
        {
            if (!HasFieldFlag(report))
            {
                return BuildForecastFromAnswer(report);
            }
            return BuildForecastWithFlag(report);
        }
        private static int GetForecastMinimum(ProjectReport report)
        {
            // The Amount-based floor and a ratio tier are computed separately, and the larger of
            // the two is returned.
            int auv = report.Amount / ConstantProvider.c(5);
            int @do;
            float @if = report.GetFieldFloat((RecordState)ConstantProvider.c(0));
            if (@if <= ConstantProvider.e(4))
            {
                @do = ConstantProvider.c(437);
            }
            else if (@if>ConstantProvider.e(4) && @if <=ConstantProvider.e(5))
            {
                @do = ConstantProvider.c(438);
            }
            else {
                @do = ConstantProvider.c(236);
            }
            return System.Math.Max(auv, @do);
        }
        private static ForecastText BuildForecastFromAnswer(ProjectReport report)
        {
            int minimum = GetForecastMinimum(report);
            int computed = report.Quantity;
            int value = System.Math.Max(minimum, computed);
            string title = "";
            int code = ConstantProvider.c(1);
            if (computed >= minimum)
            {
                QuestionView.Answer answer = report.GetState((RecordState)ConstantProvider.c(4));
                if ((int)answer.Id == ConstantProvider.c(3))
                {
                    code = computed;
                    title = string.Format(StringResources.a(14894), answer.FirstText, computed);
                }
            }
            if (title.Equals(""))
            {
                code = value;
                title = string.Format(StringResources.a(15315), value);
            }
            string subtitle = string.Format(StringResources.a(14519), value);
            return new ForecastText(code, title, subtitle, title);
        }
        private static ForecastText BuildForecastWithFlag(ProjectReport report)
        {
            int minimum = GetForecastMinimum(report);
            string title = string.Format(StringResources.a(15184), minimum, report.State.Hint);
            string subtitle = string.Format(StringResources.a(14383), minimum, report.State.Hint);
            // The extra suffix is added when the floor is below the same constant that
            // GetDetailedMinimum uses as its lower bound.
            if (minimum < ConstantProvider.c(251))
            {
                subtitle += StringResources.a(14619);
            }
            int code;
            // This still yields the larger of quantity and floor; on a tie it picks Quantity,
            // which equals the floor anyway.
            if (minimum <= report.Quantity)
            {
                code = report.Quantity;
            }
            else {
                code = minimum;
            }
            string codeText = code.ToString();
            return new ForecastText(code, title, subtitle, codeText + StringResources.a(14525));
        }
        public static ForecastText BuildCompact(ProjectReport report)
        {
            // No floor is applied here: the quantity is shown as it is, whether zero or negative.
            int value = report.Quantity;
            string title = string.Format(StringResources.a(15315), value);
            string subtitle = string.Format(StringResources.a(14059), value, report.State.GetPromptText());
            return new ForecastText(value, title, subtitle, title);
        }
        public static ForecastText BuildShortSummary(ProjectReport report)
        {
            // This repeats GetDetailedMinimum inline: Amount is divided, then raised to the fixed
            // lower bound.
            int value = report.Amount / ConstantProvider.c(5);
            value = System.Math.Max(value, ConstantProvider.c(251));
            string title = string.Format(StringResources.a(15315), value);
            string subtitle = string.Format(StringResources.a(14295), value, report.State.GetPromptText());
            return new ForecastText(value, title, subtitle, title);
        }
        public static ForecastText BuildTextReport(ProjectReport report)
        {
            // The answer read here belongs to a different state than the one the Create methods
            // read.
            QuestionView.Answer answer = report.GetState((RecordState)ConstantProvider.c(22));
            string value = "";
            string firstLine = "";
            string secondLine = "";
            FieldFlags kind = answer.Id;
            // The answer Id, shifted by an offset, picks the texts. An Id that matches no case
            // leaves all three strings empty, and they are still formatted into the title.
            switch ((int)kind - ConstantProvider.c(2))
            {
                case 0:
                    value = StringResources.a(14111);
                    firstLine = StringResources.a(16229);
                    secondLine = StringResources.a(15480);
                    break;
                case 1:
                    value = StringResources.a(16159);
                    firstLine = StringResources.a(16229);
                    secondLine = StringResources.a(15465);
                    break;
                case 3:
                    // The value is the difference of the squared numbers, scaled by a ratio of two
                    // float constants and rounded by Helpers.FormatRounded. For example, numbers 3
                    // and 5 give 25 − 9 = 16 before scaling. The result can be non-integer text,
                    // in which case TryParse below falls back to the placeholder code.
                    value = Helpers.FormatRounded((answer.SecondNumber * answer.SecondNumber - answer.FirstNumber * answer.FirstNumber) * ConstantProvider.f(2) / ConstantProvider.f(3), ConstantProvider.c(1));
                    firstLine = answer.FirstText;
                    secondLine = answer.SecondText;
                    break;
            }
            string title = string.Format(StringResources.a(14098), value, firstLine, secondLine);
            string format = StringResources.a(14142);
            // Only the indexes assigned below are filled. Any slot left unassigned stays null, and
            // string.Format renders a null argument as an empty string. The detail text is passed
            // twice.
            object[] arguments = new object[ConstantProvider.c(5)];
            arguments[ConstantProvider.c(1)] = report.State.GetDetailText();
            arguments[ConstantProvider.c(2)] = report.State.Hint;
            arguments[ConstantProvider.c(3)] = report.State.GetDetailText();
            arguments[ConstantProvider.c(4)] = title;
            string subtitle = string.Format(format, arguments);
            // Code is parsed from the display value; when it is not an integer string (for
            // example empty because no case matched) the placeholder code is used.
            int code;
            if (!int.TryParse(value, out code))
            {
                code = ConstantProvider.c(1);
            }
            return new ForecastText(code, title, subtitle, title);
        }
        public static ForecastText BuildWindReport(ProjectReport report)
        {
            int first = report.GetFieldInt((RecordState)ConstantProvider.c(17));
            int second = report.GetFieldInt((RecordState)ConstantProvider.c(3));
            // Whatever Helpers.ComputeSquareArea returns for the second field is multiplied by the
            // first field and then rounded to an int. For example, a result of 4.5 with a first
            // field of 3 gives 13.5 before rounding.
            int code = Helpers.RoundToInt(Helpers.ComputeSquareArea(second) * first);
            string title = string.Format(StringResources.a(13176), first, second, code);
            // The subtitle wraps the whole title together with the state's detail text and hint.
            string subtitle = string.Format(StringResources.a(13734), report.State.GetDetailText(), report.State.Hint, title);
            return new ForecastText(code, title, subtitle, title);
        }
        public ForecastTextBuilder() {
        }
        /// <summary>
        /// The result holder: its four values are set once by the constructor and exposed
        /// read-only.
        /// </summary>
        public class ForecastText
        {
            private readonly string title;
            private readonly string subtitle;
            /// <summary>
            /// Holds either a copy of the title or the code followed by a suffix, depending on the
            /// builder.
            /// </summary>
            private readonly string detail;
            /// <summary>
            /// The number the builder chose: a clamped or raw quantity, a floor, a computed value,
            /// or the placeholder from ConstantProvider.c(1).
            /// </summary>
            private readonly int code;
            public string Title
            {
                get
                {
                    return this.title;
                }
            }
            public string Subtitle
            {
                get
                {
                    return this.subtitle;
                }
            }
            public string Detail
            {
                get
                {
                    return this.detail;
                }
            }
            public int Code
            {
                get
                {
                    return this.code;
                }
            }
            public ForecastText(int code, string title, string subtitle, string detail)
            {
                this.code = code;
                this.title = title;
                this.subtitle = subtitle;
                this.detail = detail;
            }
        }
    }
}
