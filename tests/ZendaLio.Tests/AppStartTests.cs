using Xunit;

namespace ZendaLio.Tests
{
    [Collection(Phone.Name)]
    public class AppStartTests
    {
        readonly Phone _phone;

        public AppStartTests(Phone phone) => _phone = phone;

        [Fact]
        public void TheAppStartsOnTheWorkspacePageOnceThePushQuestionIsAnswered()
        {
            var text = _phone.Run("tap 1")[1];

            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", text);
            Assert.Matches(@"\d+ entry  ", text);
            Assert.Matches(@"\d+ button \[", text);
        }
    }
}
