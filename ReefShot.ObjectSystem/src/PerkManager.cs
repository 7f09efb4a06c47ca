/*
 * Sells score-priced perks to the player and applies their effects to other components in the game
 * world. Prices and amounts are read once from the first row of the Perks database table when the
 * object is built. The score lives in a sibling LevelManager and is reached through the private
 * Score property. Each Use method checks its conditions, deducts the price, and then changes the
 * still camera, the diving physics or the on-screen display. Autofocus lasts for a number of shots
 * counted down by the camera's ShotTaken event, and the three find perks each mark one target and
 * stay spent until LevelManager raises PoiTaskCompleted or SecretTaskCompleted, both of which are
 * only heard after OnStart has run.
 */
using System;
using Engine.Framework;
using Engine.ObjectSystem;
using Engine.Math;
using ReefShot.ObjectSystem;
using ReefShot.ObjectSystem.ScreenEffects;

namespace ReefShot.ObjectSystem
{
    [GameWorldComponent]
    public class PerkManager : Component
    {
        #region Perks

        #region Autofocus

        /// <summary>
        /// Each availability flag can be edited as a boolean in the designer's Availability
        /// category; when it is false the matching CanUse property is false and the Use method does
        /// nothing, whatever the score.
        /// </summary>
        private bool autofocusAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool AutofocusAvailable
        {
            get { return autofocusAvailable_; }
            set { autofocusAvailable_ = value; }
        }

        /// <summary>
        /// Filled by the constructor from the Perks table, like every price and amount here; stays
        /// zero when the table has no rows or the cell isn't a boxed int.
        /// </summary>
        private int autofocusPrice_;
        /// <summary>
        /// Number of shots autofocus lasts per purchase. With an amount of zero CanUseAutofocus is
        /// never true, because the countdown never drops below zero and so can't be less than it.
        /// </summary>
        private int autofocusAmount_;
        /// <summary>
        /// Shots left in auto focus: set to the amount on purchase, lowered by one per shot in
        /// HandleShotTaken, and back at zero when the camera is returned to manual.
        /// </summary>
        private int autofocusCountdown_;

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public bool CanUseAutofocus
        {
            get
            {
                // The countdown test and the manual-mode test together block a second purchase
                // while autofocus runs: right after buying, the countdown equals the amount, and
                // after the first shot the camera is in auto mode. FocusMode reads None when there
                // is no camera, so without one this is false.
                return autofocusAvailable_ && Score >= autofocusPrice_ &&
                    autofocusCountdown_ < autofocusAmount_ &&
                    FocusMode == FocusMode.Manual;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int AutofocusPrice
        {
            get { return autofocusPrice_; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int AutofocusAmount
        {
            get { return autofocusAmount_; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int AutofocusCountdown
        {
            get { return autofocusCountdown_; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public bool AutofocusInUse 
        { 
            get { return autofocusCountdown_ > 0; }
        }

        #endregion

        #region FindFish

        private bool findFishAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool FindFishAvailable
        {
            get { return findFishAvailable_; }
            set { findFishAvailable_ = value; }
        }

        private int findFishPrice_;
        /// <summary>
        /// Set when a fish marker is bought and cleared only by HandleTaskCompleted, so this perk
        /// can be bought at most once between task completions.
        /// </summary>
        private bool findFishInUse_;

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool CanUseFindFish
        {
            // Runs the full nearest-fish search on every read, so this is also false when no
            // active, incomplete task matches a live scored fish.
            get { return findFishAvailable_ && Score >= findFishPrice_ && !findFishInUse_ && FindNearestFish() != null; }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public int FindFishPrice
        {
            get { return findFishPrice_; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public bool FindFishInUse
        {
            get { return findFishInUse_; }
        }

        #endregion

        #region FindArtifact

        private bool findArtifactAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool FindArtifactAvailable
        {
            get { return findArtifactAvailable_; }
            set { findArtifactAvailable_ = value; }
        }

        private int findArtifactPrice_;
        private bool findArtifactInUse_;

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool CanUseFindArtifact
        {
            get { return findArtifactAvailable_ && Score >= findArtifactPrice_ && !findArtifactInUse_ && FindNearestArtifact() != null; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int FindArtifactPrice
        {
            get { return findArtifactPrice_; }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool FindArtifactInUse
        {
            get { return findArtifactInUse_; }
        }

        #endregion

        #region FindSecret

        private bool findSecretAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool FindSecretAvailable
        {
            get { return findSecretAvailable_; }
            set { findSecretAvailable_ = value; }
        }

        private int findSecretPrice_;
        private bool findSecretInUse_;

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool CanUseFindSecret
        {
            // The secret search only finds a target while the level has no active secret task; see
            // FindNearestSecret.
            get { return findSecretAvailable_ && Score >= findSecretPrice_ && !findSecretInUse_ && FindNearestSecret() != null; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int FindSecretPrice
        {
            get { return findSecretPrice_; }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool FindSecretInUse
        {
            get { return findSecretInUse_; }
        }

        #endregion

        #region ExtraPhotos

        private bool extraPhotosAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool ExtraPhotosAvailable
        {
            get { return extraPhotosAvailable_; }
            set { extraPhotosAvailable_ = value; }
        }

        private int extraPhotosPrice_;
        /// <summary>
        /// Photos added to the camera's PhotoCount per purchase. Unlike autofocus and the find
        /// perks, extra photos and extra air have no in-use flag and can be bought again as long as
        /// the score covers the price.
        /// </summary>
        private int extraPhotosAmount_;

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool CanUseExtraPhotos
        {
            get { return extraPhotosAvailable_ && Score >= extraPhotosPrice_; }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public int ExtraPhotosPrice
        {
            get { return extraPhotosPrice_; }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public int ExtraPhotosAmount
        {
            get { return extraPhotosAmount_; }
        }

        #endregion

        #region ExtraAir

        private bool extraAirAvailable_ = true;
        [System.ComponentModel.Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Availability")]
        public bool ExtraAirAvailable
        {
            get { return extraAirAvailable_; }
            set { extraAirAvailable_ = value; }
        }

        private int extraAirPrice_;

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        public bool CanUseExtraAir
        {
            get { return extraAirAvailable_ && Score >= extraAirPrice_; }
        }

        [System.ComponentModel.Browsable(false)]
        [NonSerializable]
        public int ExtraAirPrice
        {
            get { return extraAirPrice_; }
        }


        #endregion

        #endregion

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        private int Score
        {
            // Reads and writes the score held by the sibling LevelManager. Without one, reads give
            // 0 and writes are dropped, so only perks priced at 0 pass the price checks.
            get
            {
                var levelManager = Siblings.TryGetItemOfType<LevelManager>();
                return levelManager != null ? levelManager.Score : 0;
            }
            set
            {
                var levelManager = Siblings.TryGetItemOfType<LevelManager>();
                if (levelManager != null)
                    levelManager.Score = value;
            }
        }

        public PerkManager()
        {
            // With no Perks table, or a table with no rows, every price and amount keeps its
            // default of zero; only the first row is ever read.
            if (Engine.Framework.Project.Database.Tables.Contains("Perks"))
            {
                var table = Engine.Framework.Project.Database.Tables["Perks"];
                if (table.Rows.Count > 0)
                {
                    var row = table.Rows[0];

                    // A cell counts only if it holds a boxed int; any other value yields 0, which
                    // makes that perk free or, for an amount, gives nothing.
                    autofocusPrice_ = row["AutofocusPrice"] is int ? (int)row["AutofocusPrice"] : 0;
                    autofocusAmount_ = row["AutofocusAmount"] is int ? (int)row["AutofocusAmount"] : 0;

                    findFishPrice_ = row["FindFishPrice"] is int ? (int)row["FindFishPrice"] : 0;

                    findArtifactPrice_ = row["FindArtifactPrice"] is int ? (int)row["FindArtifactPrice"] : 0;

                    findSecretPrice_ = row["FindSecretPrice"] is int ? (int)row["FindSecretPrice"] : 0;

                    extraPhotosPrice_ = row["ExtraPhotosPrice"] is int ? (int)row["ExtraPhotosPrice"] : 0;
                    extraPhotosAmount_ = row["ExtraPhotosAmount"] is int ? (int)row["ExtraPhotosAmount"] : 0;

                    extraAirPrice_ = row["ExtraAirPrice"] is int ? (int)row["ExtraAirPrice"] : 0;
                }
            }
        }

        public void UseAutofocus()
        {
            if (CanUseAutofocus)
            {
                Score -= autofocusPrice_;
                // Example: with an amount of 3 the countdown starts at 3, and the third shot
                // afterwards brings it to 0 and returns the camera to manual focus.
                autofocusCountdown_ = autofocusAmount_;
                var stillCamera = GameWorld.GameObjects.FindComponentByType<StillCamera>();

                if (stillCamera != null && autofocusCountdown_ > 0)
                {
                    stillCamera.FocusMode = FocusMode.Auto;
                }
            }
        }

        public void UseFindFish()
        {
            // Repeats the CanUseFindFish tests except the search, so the nearest fish is searched
            // for once and the same object is both checked and marked.
            if (findFishAvailable_ && Score >= findFishPrice_ && !findFishInUse_)
            {
                var nearestFish = FindNearestFish();

                if (nearestFish != null)
                {
                    Score -= findFishPrice_;
                    // Price and flag are applied only after a target was found, so a failed search
                    // costs nothing and leaves the perk available.
                    findFishInUse_ = true;

                    // The display receives the found object as its fish marker; the flag and the
                    // marker stay set until HandleTaskCompleted clears them together.
                    var onScreenDisplay = Siblings.TryGetItemOfType<OnScreenDisplay>();
                    if (onScreenDisplay != null)
                        onScreenDisplay.FishMarkerObject = nearestFish;
                }
            }
        }

        public void UseFindArtifact()
        {
            if (findArtifactAvailable_ && Score >= findArtifactPrice_ && !findArtifactInUse_)
            {
                var nearestArtifact = FindNearestArtifact();

                if (nearestArtifact != null)
                {
                    Score -= findArtifactPrice_;
                    findArtifactInUse_ = true;

                    var onScreenDisplay = Siblings.TryGetItemOfType<OnScreenDisplay>();
                    if (onScreenDisplay != null)
                        onScreenDisplay.ArtifactMarkerObject = nearestArtifact;
                }
            }
        }

        public void UseFindSecret()
        {
            // Same flow as UseFindFish, with FindNearestSecret choosing the target and
            // SecretMarkerObject receiving it.
            if (findSecretAvailable_ && Score >= findSecretPrice_ && !findSecretInUse_)
            {
                var nearestSecret = FindNearestSecret();

                if (nearestSecret != null)
                {
                    Score -= findSecretPrice_;
                    findSecretInUse_ = true;

                    var onScreenDisplay = Siblings.TryGetItemOfType<OnScreenDisplay>();
                    if (onScreenDisplay != null)
                        onScreenDisplay.SecretMarkerObject = nearestSecret;
                }
            }
        }

        public void UseExtraPhotos()
        {
            if (CanUseExtraPhotos)
            {
                // Example: a price of 50 and an amount of 5 turn a score of 120 and 10 photos into
                // a score of 70 and 15 photos.
                Score -= extraPhotosPrice_;
                var stillCamera = GameWorld.GameObjects.FindComponentByType<StillCamera>();
                if (stillCamera != null)
                    stillCamera.PhotoCount += extraPhotosAmount_;
            }
        }

        public void UseExtraAir()
        {
            if (CanUseExtraAir)
            {
                Score -= extraAirPrice_;
                var divingPhysics = GameWorld.GameObjects.FindComponentByType<DivingPhysics>();
                if (divingPhysics != null)
                    divingPhysics.FillUpCylinder();
            }
        }

        protected override void OnStart(EventArgs e)
        {
            base.OnStart(e);

            // Handlers are attached only here, to the camera and level manager that exist at
            // start; if either is missing then, shots are not counted or the find perks are not
            // reset.
            var stillCamera = GameWorld.GameObjects.FindComponentByType<StillCamera>();
            if (stillCamera != null)
                stillCamera.ShotTaken += HandleShotTaken;

            var levelManager = Siblings.TryGetItemOfType<LevelManager>();
            if (levelManager != null)
            {
                // One handler serves both events, so completing a task of either kind frees all
                // three find perks.
                levelManager.PoiTaskCompleted += HandleTaskCompleted;
                levelManager.SecretTaskCompleted += HandleTaskCompleted;
            }
        }

        /// <summary>
        /// The sender can be cast to StillCamera because this handler is attached only to a
        /// StillCamera in OnStart.
        /// </summary>
        private void HandleShotTaken(object sender, ShotTakenEventArgs e)
        {
            // Shots taken while the countdown is zero change nothing, and this test keeps the
            // count from going below zero.
            if (autofocusCountdown_ > 0)
            {
                autofocusCountdown_--;

                if (autofocusCountdown_ <= 0)
                    ((StillCamera)sender).FocusMode = FocusMode.Manual;
            }
        }

        private void HandleTaskCompleted(object sender, TaskEventArgs e)
        {
            // All three flags and all three markers are cleared together, whichever task completed
            // and whichever perks were bought.
            findFishInUse_ = false;
            findArtifactInUse_ = false;
            findSecretInUse_ = false;
            var onScreenDisplay = Siblings.TryGetItemOfType<OnScreenDisplay>();
            if (onScreenDisplay != null)
            {
                onScreenDisplay.FishMarkerObject = null;
                onScreenDisplay.ArtifactMarkerObject = null;
                onScreenDisplay.SecretMarkerObject = null;
            }
        }

        [NonSerializable]
        [System.ComponentModel.Browsable(false)]
        private FocusMode FocusMode
        {
            get
            {
                var stillCamera = GameWorld.GameObjects.FindComponentByType<StillCamera>();
                return stillCamera != null ? stillCamera.FocusMode : FocusMode.None;
            }
        }

        /// <summary>
        /// Returns the active scored fish nearest the player whose prefab name matches an active,
        /// incomplete task, or null. The search runs only when a player object and a level manager
        /// exist and at least one incomplete active secret or Poi task is counted.
        /// </summary>
        private GameObject FindNearestFish()
        {
            GameObject nearestFish = null;
            float nearestDistance = Single.PositiveInfinity;

            var playerObject = GameWorld != null ? GameWorld.GameObjects.FindByComponentType<PlayerControl>() : null;

            var levelManager = Siblings.TryGetItemOfType<LevelManager>();

            if (playerObject != null && levelManager != null && 
                (levelManager.NumberOfIncompleteActiveSecretTasks > 0 || levelManager.NumberOfIncompleteActivePoiTasks > 0))
            {
                var activeTasks = levelManager.ActiveTasks;

                var allScoredItemObjects = GameWorld.GameObjects.FindAllByComponentType<ScoredItem>();

                // Linear scan of every scored object against every active task; because the
                // distance comparison is strict, a tie keeps the object seen first.
                foreach (var scoredItemObject in allScoredItemObjects)
                {
                    var scoredItem = (ScoredItem)scoredItemObject.Components[typeof(ScoredItem)];

                    // Fish are told apart from artifacts only by having a FishBehavior component,
                    // and FindNearestArtifact uses the negated test, so each scored object falls
                    // into exactly one of the two searches. Objects with an empty prefab name are
                    // skipped because task matching is by prefab name.
                    if (scoredItem.Active && !String.IsNullOrEmpty(scoredItemObject.PrefabName) && scoredItemObject.Components.ContainsItemOfType(typeof(FishBehavior)))
                    {
                        foreach (var task in activeTasks)
                        {
                            if (!task.IsCompleted && task.PrefabName == scoredItemObject.PrefabName)
                            {
                                float distance = Vector3.Distance(playerObject.Position, scoredItemObject.Position);
                                if (distance < nearestDistance)
                                {
                                    nearestFish = scoredItemObject;
                                    nearestDistance = distance;
                                }

                                // One matching task is enough, since the distance is the same for
                                // any further match, so the inner loop stops here.
                                break;
                            }
                        }
                    }
                }
            }

            return nearestFish;
        }

        /// <summary>
        /// Same search as FindNearestFish, restricted to active scored objects that have no
        /// FishBehavior component.
        /// </summary>
        private GameObject FindNearestArtifact()
        {
            GameObject nearestArtifact = null;
            float nearestArtifactDistance = Single.PositiveInfinity;

            var playerObject = GameWorld != null ? GameWorld.GameObjects.FindByComponentType<PlayerControl>() : null;

            var levelManager = Siblings.TryGetItemOfType<LevelManager>();

            if (playerObject != null && levelManager != null && 
                (levelManager.NumberOfIncompleteActiveSecretTasks > 0 || levelManager.NumberOfIncompleteActivePoiTasks > 0))
            {
                var activeTasks = levelManager.ActiveTasks;

                var allScoredItemObjects = GameWorld.GameObjects.FindAllByComponentType<ScoredItem>();

                foreach (var scoredItemObject in allScoredItemObjects)
                {
                    var scoredItem = (ScoredItem)scoredItemObject.Components[typeof(ScoredItem)];

                    if (scoredItem.Active && !String.IsNullOrEmpty(scoredItemObject.PrefabName) && !scoredItemObject.Components.ContainsItemOfType(typeof(FishBehavior)))
                    {
                        foreach (var task in activeTasks)
                        {
                            if (!task.IsCompleted && task.PrefabName == scoredItemObject.PrefabName)
                            {
                                float distance = Vector3.Distance(playerObject.Position, scoredItemObject.Position);
                                if (distance < nearestArtifactDistance)
                                {
                                    nearestArtifact = scoredItemObject;
                                    nearestArtifactDistance = distance;
                                }
                                break;
                            }
                        }
                    }
                }
            }

            return nearestArtifact;
        }

        private GameObject FindNearestSecret()
        {
            GameObject nearestSecret = null;
            float nearestDistance = Single.PositiveInfinity;

            var playerObject = GameWorld != null ? GameWorld.GameObjects.FindByComponentType<PlayerControl>() : null;

            var levelManager = Siblings.TryGetItemOfType<LevelManager>();

            // Unlike the other two searches, this one ignores task prefab names and runs only
            // while no secret task is active, picking the nearest object named in
            // AvailableSecretNames.
            if (playerObject != null && levelManager != null && levelManager.ActiveSecretTasks.Count == 0 && levelManager.AvailableSecretNames != null)
            {
                foreach (var secretName in levelManager.AvailableSecretNames)
                {
                    // Names with no matching object, or whose object has no Marker, are skipped,
                    // so a list of unresolved names gives null and CanUseFindSecret reads false.
                    var secretObject = GameWorld.GameObjects.TryGetNamedItem(secretName);
                    if (secretObject != null && secretObject.Marker != null)
                    {
                        var distance = Vector3.Distance(playerObject.Position, secretObject.Position);
                        if (distance < nearestDistance)
                        {
                            nearestSecret = secretObject;
                            nearestDistance = distance;
                        }
                    }
                }
            }

            return nearestSecret;
        }
    }
}
