/*
 * Opens online help pages. The page comes either from a relative path given at construction or,
 * when none was given, from the main window's selected tab. For the car set screen, the selected
 * inner tab narrows the link to an anchor on that page. Any index outside the known values, or a
 * parameter that is not the main view model, falls back to the help root.
 */
using System.Diagnostics;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.Shared
{
    public class HelpDocsCommand : CommandBase
    {
        public HelpDocsCommand()
        {
        }

        /// <summary>
        /// A fixed relative path given here overrides the tab-based lookup in Execute.
        /// </summary>
        public HelpDocsCommand(string relativeChildUrl)
        {
            this._relativeChildUrl = relativeChildUrl;
        }

        private readonly string _relativeChildUrl;
        public override void Execute(object parameter)
        {
            // The fixed path wins even when a main view model is passed as the parameter.
            if (!string.IsNullOrEmpty(this._relativeChildUrl))
            {
                this.OpenWebSitePage(this._relativeChildUrl);
                return;
            }

            if (parameter is MainViewModel model)
            {
                // Main tab 0 is the car set screen, and its six inner tabs map to anchors in index
                // order; for example, inner tab 2 opens the cars section.
                if (model.SelectedMainTabIndex == 0)
                {
                    if (model.SelectedCarSetTabIndex == 0)
                    {
                        this.OpenWebSitePage(@"carset-screen/#teams-and-drivers-tab");
                    }
                    else if (model.SelectedCarSetTabIndex == 1)
                    {
                        this.OpenWebSitePage(@"carset-screen/#performance-tab");
                    }
                    else if (model.SelectedCarSetTabIndex == 2)
                    {
                        this.OpenWebSitePage(@"carset-screen/#cars-tab");
                    }
                    else if (model.SelectedCarSetTabIndex == 3)
                    {
                        this.OpenWebSitePage(@"carset-screen/#helmets-tab");
                    }
                    else if (model.SelectedCarSetTabIndex == 4)
                    {
                        this.OpenWebSitePage(@"carset-screen/#menu-images-tab");
                    }
                    else if (model.SelectedCarSetTabIndex == 5)
                    {
                        this.OpenWebSitePage(@"carset-screen/#points-system-tab");
                    }
                    else
                    {
                        this.OpenWebSitePage();
                    }
                }
                else if (model.SelectedMainTabIndex == 1)
                {
                    this.OpenWebSitePage(@"settings-screen/");
                }
                else if (model.SelectedMainTabIndex == 2)
                {
                    this.OpenWebSitePage(@"setups-screen/");
                }
                else if (model.SelectedMainTabIndex == 3)
                {
                    this.OpenWebSitePage(@"help-about-screen/");
                }
                else
                {
                    this.OpenWebSitePage();
                }
            }
            else
            {
                this.OpenWebSitePage();
            }
        }

        /// <summary>
        /// Paths are appended to the help root; the default empty path opens the root page itself.
        /// </summary>
        private void OpenWebSitePage(string relativeChildUrl = "")
        {
            Process.Start($@"https://www.gp-utilities.example/argeditor/{relativeChildUrl}");
        }
    }
}
