using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Engine.Input;
using Engine.Math;
using ReefShot.ObjectSystem;
using ReefShot.Tests.Input;
using Xunit;

namespace ReefShot.Tests.World
{
    // The diver's still camera takes photos; the level manager rates the subjects in view
    // (ScoredItem) and credits the open task the photo fits.
    public class PhotoTests
    {
        // Manual focus: the shot button starts the focus sweep, which is sharp a quarter second later.
        static void Focus(DiveSite site)
        {
            site.Camera.StartFocusing();
            for (int i = 0; i < 5; i++)
                site.Step(0.05f);
        }

        [Fact]
        public void AFocusedShotRatesTheSubjectInViewAndCreditsItsTask()
        {
            using (var site = new DiveSite(("clownfish", 2)))
            {
                site.AddSubject("clownfish", 0, 4);
                site.Start();
                var shots = new List<ShotTakenEventArgs>();
                var photos = new List<PhotoTakenEventArgs>();
                site.Camera.ShotTaken += (sender, e) => shots.Add(e);
                site.Level.PhotoTaken += (sender, e) => photos.Add(e);

                Focus(site);
                site.Camera.TakeShot();

                Assert.True(Assert.Single(shots).IsPerfectFocused);
                // Three stars for the distance, one for the frame centre, one for perfect focus.
                Assert.Equal(5, Assert.Single(photos).Rating);
                Assert.True(photos[0].Task.IsCompleted);
                Assert.Equal(5, site.Level.Score);
                Assert.Equal(35, site.Camera.PhotoCount);
            }
        }

        // With the still camera's zoom (the main view's over the screen ratio) a ScoredDistance of
        // 9 spans three bands of about 8.4 m; zooming in brings the subject a band nearer.
        [Theory]
        [InlineData(4f, 0, 3)]
        [InlineData(12f, 0, 2)]
        [InlineData(20f, 0, 1)]
        [InlineData(30f, 0, 0)]
        [InlineData(12f, 1, 3)]
        public void FieldScoreFallsByDistanceBand(float distance, int zoomIns, int score)
        {
            using (var site = new DiveSite())
            {
                var subject = site.AddSubject("clownfish", 0, distance).Components.OfType<ScoredItem>();
                site.Start();
                for (int i = 0; i < zoomIns; i++)
                    site.Camera.ZoomIn();
                for (int i = 0; i < 10; i++)
                    site.Step(0.1f);

                Assert.Equal(score, subject.GetFieldScore(site.Camera));
            }
        }

        // A subject 12 m ahead scores 2 for the distance; one wholly in frame gets a star for
        // covering the frame centre and, in manual focus only, one for perfect focus.
        [Theory]
        [InlineData(0f, FocusMode.Manual, true, 4)]
        [InlineData(0f, FocusMode.Manual, false, 3)]
        [InlineData(0f, FocusMode.Auto, true, 3)]
        [InlineData(1f, FocusMode.Manual, true, 3)]
        [InlineData(1.9f, FocusMode.Manual, true, 0)]
        public void RatingAddsCentreAndManualFocusStarsToASubjectWhollyInFrame(float x, FocusMode mode, bool perfect, int rating)
        {
            using (var site = new DiveSite())
            {
                var subject = site.AddSubject("clownfish", x, 12).Components.OfType<ScoredItem>();
                site.Start();
                site.Camera.FocusMode = mode;

                Assert.Equal(rating, subject.GetRating(site.Camera, perfect));
            }
        }

        [Fact]
        public void OnlyAFocusedShotRatedAtLeastTheTaskDifficultyCreditsIt()
        {
            using (var site = new DiveSite(("grouper", 4)))
            {
                var grouper = site.AddSubject("grouper", 0, 20);
                site.Start();
                var photos = new List<PhotoTakenEventArgs>();
                site.Level.PhotoTaken += (sender, e) => photos.Add(e);

                // Let go at once: the sweep is far from sharp.
                site.Camera.StartFocusing();
                site.Camera.TakeShot();
                // Sharp from 20 m: three stars, below the difficulty.
                site.WaitForFlash();
                Focus(site);
                site.Camera.TakeShot();
                // Sharp from 4 m (the idle diver sinks slowly): five stars.
                site.WaitForFlash();
                grouper.Position = site.Diver.Position + new Vector3(0, 0, 4);
                Focus(site);
                site.Camera.TakeShot();

                Assert.Equal(new[] { 0, 3, 5 }, photos.Select(p => p.Rating));
                Assert.Equal(new[] { false, false, true }, photos.Select(p => p.Task != null));
                Assert.Equal(5, site.Level.Score);
                // A subject without FishBehavior is photographed for a task once.
                Assert.False(grouper.Components.OfType<ScoredItem>().Active);
            }
        }

        // Record mode saves each shot as a JPEG in the user's pictures folder, on a thread of its own.
        [Fact]
        public void ARecordedShotIsSavedAsAJpegInThePhotosFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "Reef Shot Photos");
            Directory.CreateDirectory(folder);
            var before = new HashSet<string>(Directory.GetFiles(folder));
            using (var site = new DiveSite())
            {
                site.Start();
                site.Camera.RecordMode = true;
                Focus(site);
                site.Camera.TakeShot();
            }

            string photo = null;
            for (int i = 0; i < 100 && photo == null; i++)
            {
                Thread.Sleep(100);
                photo = Directory.GetFiles(folder, "reef-*.jpg").FirstOrDefault(file => !before.Contains(file) && new FileInfo(file).Length > 0);
            }
            Assert.NotNull(photo);
            Thread.Sleep(200);
            using (var image = System.Drawing.Image.FromFile(photo))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(new System.Drawing.Size(1024, 683), image.Size);
            }
            File.Delete(photo);
        }

        // The shot button (PlayerControl): in auto focus a press shoots; in manual focus a press
        // starts focusing and the release shoots.
        [Fact]
        public void WithTheAutofocusPerkTheShotButtonTakesAShot()
        {
            using (var site = new DiveSite(new[] { 2, 1, 0, 0, 0, 5, 6, 3 }, ("clownfish", 1)))
            using (var window = new Window())
            using (var input = new InputHandler(window.Handle, window.Handle))
            {
                input.MakeCurrent();
                input.AddKeyboardBinding("TakeShot", KeyCode.Space);
                // GameWorldState hands the bound buttons to the world.
                input.ButtonPressed += (sender, e) => site.World.RaiseButtonPressedEvent(e);
                input.ButtonReleased += (sender, e) => site.World.RaiseButtonReleasedEvent(e);
                site.AddSubject("clownfish", 0, 4);
                site.Start();
                var shots = new List<ShotTakenEventArgs>();
                site.Camera.ShotTaken += (sender, e) => shots.Add(e);
                site.Level.Score = 2;
                site.Perks.UseAutofocus();

                window.Key(Keys.Space, true);
                input.Capture();
                Assert.True(Assert.Single(shots).IsFocused);
                // The one autofocus shot is used: back in manual focus, the release does nothing.
                window.Key(Keys.Space, false);
                input.Capture();
                Assert.Single(shots);
                Assert.Equal(FocusMode.Manual, site.Camera.FocusMode);

                site.WaitForFlash();
                window.Key(Keys.Space, true);
                input.Capture();
                for (int i = 0; i < 5; i++)
                    site.Step(0.05f);
                window.Key(Keys.Space, false);
                input.Capture();
                Assert.Equal(2, shots.Count);
                Assert.True(shots[1].IsPerfectFocused);
            }
        }
    }
}
