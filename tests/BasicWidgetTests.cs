using System.Threading;
using Activation;
using BasicWidget;
using Utility;
using Xunit;

namespace Tests
{
    public class BasicWidgetTests
    {
        [Fact]
        public void ShowAsyncNonGuiThreadRunsWorkOffTheGuiThreadAndReturnsWhenDone()
        {
            int guiThread = Thread.CurrentThread.ManagedThreadId;
            int workThread = guiThread;
            bool done = false;
            var dialog = new ProgressDialog();

            // The call blocks until the work ends, so done is already true when it returns.
            // progress is called from the worker thread, not the GUI thread.
            dialog.showAsyncNonGuiThread(() =>
            {
                workThread = Thread.CurrentThread.ManagedThreadId;
                dialog.progress(50, "half");
                Thread.Sleep(200);
                done = true;
            }, true, true);

            Assert.True(done);
            Assert.NotEqual(guiThread, workThread);
            Assert.False(dialog.Visible);
            Assert.False(dialog.isCancelButtonClicked);
            dialog.Dispose();
        }

        [Theory]
        [InlineData(ActivationState.standard, true)]
        [InlineData(ActivationState.premium, false)]
        public void BlockPanelByCourceIsShownOnlyBelowItsThreshold(ActivationState course, bool visible)
        {
            // updateVisible reads the shared instance, so it has to be set before the panel is
            // asked.
            ActivationValuesBase.instance = new ActivationValuesTest(new RegistryUtl("BasicWidgetTests"));
            ActivationValuesBase.instance.activateState = course;
            // The panel shows only when the course is below the threshold: standard shows it,
            // premium hides it.
            var panel = new BlockPanelByCource { thresholdState = ActivationState.premium };

            panel.updateVisible();

            Assert.Equal(visible, panel.Visible);
        }

        [Fact]
        public void DefaultImagesLoadFromResources()
        {
            var bar = new SSProgressBarLarge();

            // 361 and 23 are pixel sizes of the bundled images; replacing a resource changes them.
            Assert.Equal(361, bar.imgOff.Width);
            Assert.Equal(23, bar.imgOn.Height);
            Assert.NotNull(new SSButtonSizable().m_imgNormalMid);
        }
    }
}
