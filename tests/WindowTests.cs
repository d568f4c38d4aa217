using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Reset4PC.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Start_ListsSelectAllThenTheSevenProducts()
        {
            using (var window = new Window())
            {
                var items = window.Products.Items.Cast<string>().Select(item => item.Split('：')[0]);
                Assert.Equal(new[] { "全選", "PC001", "PC002", "PC003", "PC004", "PC005", "PC006", "PC012" }, items);
                Assert.Equal("重設", window.Find<Button>("button1").Text);
            }
        }

        [Fact]
        public void SelectAll_TicksEveryProduct_AndUntickingOneClearsIt()
        {
            using (var window = new Window())
            {
                window.Tick(0);
                Assert.Equal(8, window.Products.CheckedItems.Count);
                window.Tick(3, false);
                Assert.False(window.Products.GetItemChecked(0));
                Assert.Equal(6, window.Products.CheckedItems.Count);
            }
        }

        [Fact]
        public void InputChecks_StopTheReset()
        {
            using (var window = new Window())
            {
                Assert.Equal(new[] { "未選擇應用程式！", "未輸入序號！" }, window.Press(""));
                window.Tick(2);
                Assert.Equal(new[] { "未輸入序號！" }, window.Press("  "));
                Assert.Equal(new[] { "序號錯誤！" }, window.Press("PC002SERIAL0000"));
            }
        }

        [Fact]
        public void Enter_InTheSerialBox_DoesWhatTheButtonDoes()
        {
            using (var window = new Window())
            {
                window.Type("pc002\r");
                Assert.Equal("PC002", window.Find<TextBox>("textBox1").Text);
                Assert.Equal(new[] { "未選擇應用程式！", "序號錯誤！" }, window.Results());
            }
        }
    }
}
