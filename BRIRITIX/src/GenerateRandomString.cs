/*
 * Workflow activity that reads character-class flags and inclusive length bounds from its
 * arguments and returns a random string built by CustomString.GenerateRandomString.
 */
using System.ComponentModel;
using System.Activities;

namespace BRIRITIX
{
    public sealed class GenerateRandomString : CodeActivity
    {
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<bool> UseSmallLetters { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<bool> UseBigLetters { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<bool> UseNumbers { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<bool> UseSpecialSigns { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<int> GeneratedStringMinLength { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<int> GeneratedStringMaxLength { get; set; }

        [Category("02 StringOutput")]
        public OutArgument<string> GeneratedString { get; set; }

        // Execute
        protected override void Execute(CodeActivityContext context)
        {
            bool CUseSmallLetters = context.GetValue(this.UseSmallLetters);
            bool CUseBigLetters = context.GetValue(this.UseBigLetters);
            bool CUseNumbers = context.GetValue(this.UseNumbers);
            bool CUseSpecialSigns = context.GetValue(this.UseSpecialSigns);
            int CGeneratedStringMinLength = context.GetValue(this.GeneratedStringMinLength);
            // Adding 1 makes the configured maximum inclusive, because GenerateRandomString
            // excludes its upper bound. For example, min 6 and max 10 give lengths 6 to 10, and
            // equal bounds give exactly that length.
            int CGeneratedStringMaxLength = context.GetValue(this.GeneratedStringMaxLength) + 1;

            string gString = CustomString.GenerateRandomString(CGeneratedStringMinLength, CGeneratedStringMaxLength, CUseSmallLetters, CUseBigLetters, CUseNumbers, CUseSpecialSigns);

            GeneratedString.Set(context, gString);
        }
    }
}
