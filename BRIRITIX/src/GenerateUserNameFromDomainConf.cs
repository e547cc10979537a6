/*
 * Workflow activity that passes a configuration ID and a first and last name to
 * CustomString.GenerateUserNameFromConf and returns the name it builds.
 */
using System.ComponentModel;
using System.Activities;

namespace BRIRITIX
{
    public sealed class GenerateUserNameFromDomainConf : CodeActivity
    {
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> DomainAccountConfID { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> FirstName { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> LastName { get; set; }

        [Category("02 StringOutput")]
        public OutArgument<string> GeneratedUserName { get; set; }

        // Execute
        protected override void Execute(CodeActivityContext context)
        {
            string CDomainAccountConfID = context.GetValue(this.DomainAccountConfID);
            string CFirstName = context.GetValue(this.FirstName);
            string CLastName = context.GetValue(this.LastName);

            string LocalGeneratedUserName = string.Empty;

            // With ByDomainID false, the argument is used directly as the configuration ID. With
            // WithDomain false, the name comes back without the DOMAIN\ prefix. An empty ID
            // returns an error text in the output instead of throwing.
            LocalGeneratedUserName = CustomString.GenerateUserNameFromConf(CDomainAccountConfID, false, false, CFirstName, CLastName);

            GeneratedUserName.Set(context, LocalGeneratedUserName);
        }
    }
}
