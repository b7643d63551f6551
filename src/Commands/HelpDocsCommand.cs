/*
 * Opens the online help page that matches the screen currently shown. The main tab index, and on
 * the first main tab also the car-set sub-tab index, selects a relative page. That page is
 * appended to a fixed base address and opened with the default handler.
 */
using System.Diagnostics;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class HelpDocsCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            // Without a MainViewModel, the base help page is opened.
            if (viewModel == null)
            {
                OpenWebSitePage();
                return;
            }

            // Main tab 0 holds five car-set sub-tabs with indices 0 to 4; for example, main tab 0
            // with sub-tab 3 opens the helmets section.
            if (viewModel.SelectedMainTabIndex == 0)
            {
                if (viewModel.SelectedCarSetTabIndex == 0)
                {
                    OpenWebSitePage("carset-screen/#teams-and-drivers-tab");
                    return;
                }
                if (viewModel.SelectedCarSetTabIndex == 1)
                {
                    OpenWebSitePage("carset-screen/#performance-tab");
                    return;
                }
                if (viewModel.SelectedCarSetTabIndex == 2)
                {
                    OpenWebSitePage("carset-screen/#cars-tab");
                    return;
                }
                if (viewModel.SelectedCarSetTabIndex == 3)
                {
                    OpenWebSitePage("carset-screen/#helmets-tab");
                    return;
                }
                if (viewModel.SelectedCarSetTabIndex == 4)
                {
                    OpenWebSitePage("carset-screen/#points-system-tab");
                    return;
                }
            }
            // An index with no match, such as main tab 0 with sub-tab 5 or main tab 4, falls past
            // these checks to the base page below.
            if (viewModel.SelectedMainTabIndex == 1)
            {
                OpenWebSitePage("settings-screen/");
                return;
            }
            if (viewModel.SelectedMainTabIndex == 2)
            {
                OpenWebSitePage("setups-screen/");
                return;
            }
            if (viewModel.SelectedMainTabIndex == 3)
            {
                OpenWebSitePage("help-about-screen/");
                return;
            }
            
            OpenWebSitePage();
        }

        /// <summary>
        /// An empty relative part, the default, yields the base page itself.
        /// </summary>
        private void OpenWebSitePage(string relativeChildUrl = "")
        {
            Process.Start("http://www.talteren.example/argeditor/" + relativeChildUrl);
        }
    }
}
