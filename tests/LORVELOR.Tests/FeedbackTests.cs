using Device;
using Xunit;

namespace LORVELOR.Tests
{
    public class FeedbackTests
    {
        [Fact]
        public void LabelsAreArabicByDefaultAndEnglishAfterTheButton()
        {
            using (Phone phone = MenuTests.Start())
            {
                phone.Do("wait 3");
                string form = phone.Do("tap btnFeedback");
                Assert.Contains("[Feedback]", form);
                foreach (string label in new[] { "textView1 TextView \"قيمنا\"", "tvname TextView \"الإسم\"", "tvemail TextView \"البريد الألكتروني\"", "tccomment TextView \"رسالة\"", "btnSubmit Button \"إرسال\"" })
                    Assert.Contains(label + " font Font/JF Flat regular.ttf", form);
            }
            using (Phone phone = MenuTests.Start())
            {
                phone.Do("tap BtnArabic");
                phone.Do("wait 3");
                string form = phone.Do("tap btnFeedback");
                foreach (string label in new[] { "textView1 TextView \"Feedback\"", "tvname TextView \"Name\"", "tvemail TextView \"Email\"", "tccomment TextView \"Message\"", "btnSubmit Button \"Send\"" })
                    Assert.Contains(label, form);
            }
        }
    }
}
