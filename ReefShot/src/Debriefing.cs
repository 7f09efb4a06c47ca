/*
 * Builds a debriefing screen that appears when a level ends, with its layout and button art taken
 * from a layered image. A centered label and three hidden buttons are added in the constructor.
 * Setting GameWorld moves the page's handlers from the old world's LevelManager success and
 * failure events to the new one's. On success, only the continue button is shown and the text is
 * specific to the world; on failure, a shared failure text appears with the dive-again and back
 * buttons, and then the page activates itself. Each button ends the world with its own finish
 * status.
 */
using ReefShot.ObjectSystem;
using System;
using System.ComponentModel;

using Engine;
using Engine.ObjectSystem;
using Engine.UserInterface;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot
{
	public class Debriefing : Page
	{
        private GameWorld gameWorld_;

        private Label label_;

        private Button btnContinue_;
        private Button btnDiveAgain_;
        private Button btnBack_;

		public Debriefing()
		{
            // Loaded before the buttons, which look up their normal and hover art by layer name.
            LoadLayeredImage("interface\\debriefing.psd");

            label_ = new Label(null, 658, 384, 606, 210);
            label_.TextAlignment = TextAlignment.Center;
            label_.SetTextColor(Color3.White);
            Widgets.Add(label_);

            btnContinue_ = Button.FromGeometryLayers(
                Geometry.Layers["ContinueButtonNormal"],
                Geometry.Layers["ContinueButtonHover"]);
            btnContinue_.TextId = "debriefing_continue";
            btnContinue_.SetTextOffset(2, -2);
            // All three buttons start hidden. Only the level success and failure handlers make a
            // set of them visible.
            btnContinue_.Visible = false;
            btnContinue_.Click += (a, b) =>
                {
                    // gameWorld_ is read at click time. The buttons only become visible from the
                    // world's events, so a world is assigned by then.
                    gameWorld_.Finish(WorldFinishStatus.Complete);
                };
            Widgets.Add(btnContinue_);

            btnDiveAgain_ = Button.FromGeometryLayers(
                Geometry.Layers["DiveAgainButtonNormal"],
                Geometry.Layers["DiveAgainButtonHover"]);
            btnDiveAgain_.TextId = "debriefing_dive_again";
            btnDiveAgain_.SetTextOffset(2, -2);
            btnDiveAgain_.Visible = false;
            btnDiveAgain_.Click += (a, b) =>
                {
                    gameWorld_.Finish(WorldFinishStatus.Replay);
                };
            Widgets.Add(btnDiveAgain_);

            btnBack_ = Button.FromGeometryLayers(
                Geometry.Layers["BackButtonNormal"],
                Geometry.Layers["BackButtonHover"]);
            btnBack_.TextId = "debriefing_back";
            btnBack_.SetTextOffset(2, -2);
            btnBack_.Visible = false;
            btnBack_.Click += (a, b) =>
                {
                    gameWorld_.Finish(WorldFinishStatus.Abandon);
                };
            Widgets.Add(btnBack_);

            Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20.0f);
		}

        [Browsable(false)]
        public GameWorld GameWorld
        {
            get { return gameWorld_; }
            set
            {
                // Assigning the same world again does nothing, so the handlers are never attached
                // twice to one manager.
                if (gameWorld_ != value)
                {
                    // if the current value is set
                    if (gameWorld_ != null)
                    {
                        // if the level manager is present
                        LevelManager lm = gameWorld_.Components.OfType<LevelManager>();
                        if (lm != null)
                        {
                            // stop listening for the events
                            lm.LevelSucceeded -= HandleLevelSucceeded;
                            lm.LevelFailed -= HandleLevelFailed;
                        }
                    }

                    // set the game world
                    gameWorld_ = value;

                    // if the new value is set
                    if (gameWorld_ != null)
                    {
                        // if the level manager is present
                        LevelManager lm = gameWorld_.Components.OfType<LevelManager>();
                        // A world without a LevelManager is stored, but this page never shows for
                        // it.
                        if (lm != null)
                        {
                            // start listening for the events
                            lm.LevelSucceeded += HandleLevelSucceeded;
                            lm.LevelFailed += HandleLevelFailed;
                        }
                    }
                }
            }
        }

        private void HandleLevelSucceeded(object sender, EventArgs e)
        {
            // The text key comes from the world name. For example, a world named "reef1" gives the
            // key "reef1_debriefing".
            label_.TextId = gameWorld_.Name + "_debriefing";
            btnContinue_.Visible = true;
            btnDiveAgain_.Visible = false;
            btnBack_.Visible = false;

            // Called after the text and visibility are set, so the page shows in its final state.
            Activate();
        }

        private void HandleLevelFailed(object sender, EventArgs e)
        {
            label_.TextId = "debriefing_failure";
            btnContinue_.Visible = false;
            btnDiveAgain_.Visible = true;
            btnBack_.Visible = true;

            Activate();
        }
    }
}
