/*
 * Exercises the player panel on the main screen: opening it, stepping between episodes, play and
 * pause, lock, stop, the seek view, volume clamping and how Back unwinds the screen. OpenPanel
 * waits for the panel toggle, taps it and waits until the forward button shows; each control tap
 * after it relies on that. Step adds a control tap and checks both the now-playing state and the
 * notification text. Something must be playing, through PlayRow, before the panel opens; until
 * then the toggle is refused with a PlayerLocked toast.
 */
using System;
using Android.Views;
using Xunit;

namespace RallaVex.Tests
{
    public class PanelTests : AppTest
    {
        void OpenPanel()
        {
            Assert.True(Device.RunUntil(() => Shown("playerMenuButton")));
            Device.Tap("playerMenuButton");
            // Both the forward button and the toggle must be shown; the screen dump is the failure
            // message.
            Assert.True(Device.RunUntil(() => Shown("playerFowardButton") && Shown("playerMenuButton")), Device.Screen());
        }

        void Step(string button, string title)
        {
            OpenPanel();
            Device.Tap(button);
            Assert.True(Device.RunUntil(() => Playing(title)), Device.Screen());
            // The notification text starts with the title, "-2005: " and then the episode name, so
            // every step stays within 2005.
            Assert.StartsWith(title + "-2005: ", Device.NotificationText);
        }

        [Fact]
        public void PanelStepsThroughTheEpisodesOfTheYear()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            // Before anything plays, the toggle only toasts PlayerLocked and the play button stays
            // hidden.
            Device.Tap("playerMenuButton");
            Assert.True(Toasted(Resource.String.PlayerLocked));
            Assert.False(Shown("playerPlayButton"));

            PlayRow(1, "CG2");
            Step("playerFowardButton", "CG3");
            Step("playerBackwardButton", "CG2");
            Step("playerBackwardButton", "CG1");
            // At CG1, backward toasts FirstPodcast and keeps CG1 playing instead of wrapping
            // round.
            OpenPanel();
            Device.Tap("playerBackwardButton");
            Assert.True(Toasted(Resource.String.FirstPodcast));
            Assert.True(Playing("CG1"));
        }

        [Fact]
        public void ForwardStopsAtTheLastEpisodeOfTheSameYear()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(2, "CG3");
            OpenPanel();
            // CG3 is the last 2005 episode, so forward toasts LastPodcast rather than moving on to
            // CG4 of 2006.
            Device.Tap("playerFowardButton");
            Assert.True(Toasted(Resource.String.LastPodcast));
            Assert.True(Playing("CG3"));
        }

        [Fact]
        public void PlayPauseLockAndStop()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(0, "CG1");
            OpenPanel();

            // The play button toggles: the first tap pauses, the second resumes.
            Device.Tap("playerPlayButton");
            Assert.False(Control.Player.IsPlaying);
            Device.Tap("playerPlayButton");
            Assert.True(Control.Player.IsPlaying);

            // Locking disables every other panel control. Back while locked, after a 1.5 s run,
            // leaves the lock enabled and the panel open. Unlocking shows the controls again.
            Device.Tap("playerLockButton");
            foreach (var id in new[] { "playerMenuButton", "playerPlayButton", "playerStopButton", "playerFowardButton", "playerBackwardButton" })
                Assert.False(Device.FindView(id).Enabled, id);
            Device.Back();
            Device.Run(1500);
            Assert.True(Device.FindView("playerLockButton").Enabled);
            Assert.Equal(ViewStates.Visible, Device.FindView("playerPlayButton").Visibility);
            Device.Tap("playerLockButton");
            Assert.True(Shown("playerStopButton"));

            // Stop clears the current podcast at once, then the panel folds back to the toggle
            // alone.
            Device.Tap("playerStopButton");
            Assert.Null(Control.Player.CurrentPodcast);
            Assert.True(Device.RunUntil(() => !Shown("playerPlayButton") && Shown("playerMenuButton")));
        }

        [Fact]
        public void SeekViewSetsVolumeAndPosition()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            PlayRow(0, "CG1");
            OpenPanel();
            var seek = Device.FindView("playerSeekBar");
            // Drags start 10 px in from the left. The row at three quarters of the height hits the
            // lower, volume arc; the row at a quarter hits the upper, position arc.
            int w = seek.Width, below = seek.Height * 3 / 4, above = seek.Height / 4;
            Device.Run(300);

            // The volume bar starts at the player's 0.5; a drag of 30% of the width adds 0.3.
            Device.Drag("playerSeekBar", 10, below, 10 + w * 0.3f, below);
            Assert.InRange(Control.Player.Volume, 0.79f, 0.81f);
            // A full-width drag would give 0.8 + 1.0 = 1.8, so the bar is clamped to exactly 1.
            Device.Drag("playerSeekBar", 10, below, 10 + w, below);
            Assert.Equal(1f, Control.Player.Volume);

            // A drag of half the width on the upper arc seeks half the duration further on.
            int before = Control.Player.CurrentPosition, duration = Control.Player.Duration;
            Device.Drag("playerSeekBar", 10, above, 10 + w / 2, above);
            // The accepted range runs from 45% to 60% of the duration, which allows for playback
            // moving on while the drag is made.
            Assert.InRange(Control.Player.CurrentPosition, before + duration * 45 / 100, before + duration * 60 / 100);
        }

        [Fact]
        public void VolumeIsClampedToZeroToOne()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            // The Volume setter clamps: 1.5 reads back as 1, and -0.5 as 0.
            Control.Player.Volume = 1.5f;
            Assert.Equal(1f, Control.Player.Volume);
            Control.Player.Volume = -0.5f;
            Assert.Equal(0f, Control.Player.Volume);
        }

        [Fact]
        public void BackClosesFindThenPanelThenMenuThenLeaves()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);

            // Back unwinds one layer at a time: first the find view, then the open panel, then the
            // menu, and only then the activity.
            Device.Tap("mainMenuBtn");
            Assert.True(Device.RunUntil(() => Shown("searchBtn")));
            Device.Tap("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") != null));
            Device.Back();
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") == null));

            PlayRow(0, "CG1");
            OpenPanel();
            Device.Back();
            Assert.True(Device.RunUntil(() => !Shown("playerPlayButton") && Shown("playerMenuButton")));

            Device.Tap("mainMenuBtn");
            Assert.True(Device.RunUntil(() => Shown("twitterBtn")));
            Device.Back();
            // The null-conditional counts a view that is gone as not visible.
            Assert.True(Device.RunUntil(() => Device.FindView("twitterBtn")?.Visibility != ViewStates.Visible));

            Device.Back();
            // Leaving the app leaves no top activity and no media player.
            Assert.True(Device.RunUntil(() => Device.TopActivity == null));
            Assert.Empty(Device.Players);
        }
    }
}
