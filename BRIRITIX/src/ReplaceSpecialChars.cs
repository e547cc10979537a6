/*
 * Workflow activity that returns its input after CustomString.ReplaceSpecialChars has spelled out
 * umlauts and ß, dropped spaces and turned other characters, apart from letters, digits, dot and
 * underscore, into underscores.
 */
using System.ComponentModel;
using System.Activities;

namespace BRIRITIX
{
    public sealed class ReplaceSpecialChars : CodeActivity
    {
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> string_expression { get; set; }

        [Category("02 StringOutput")]
        [RequiredArgument]
        public OutArgument<string> replaced_string { get; set; }

        // Execute
        protected override void Execute(CodeActivityContext context)
        {
            string _string_expression = context.GetValue(this.string_expression);

            replaced_string.Set(context, CustomString.ReplaceSpecialChars(_string_expression));
        }
    }
}
