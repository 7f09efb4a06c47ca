namespace Engine.UserInterface
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Engine.Audio;
    using Engine.Framework;
    using Engine.Generics;
    using Engine.Graphics;
    using Engine.Input;

    /// <summary>
    /// Represents user interface pages and navigation.
    /// </summary>
    public class Menu
        : IDisposable
    {
        #region Instance Fields

        private bool disposing_;
        private bool disposed_;
        private Page activePage_;
        private float activePageTimeOffset_;
        private List<Page> pageHistory_ = new List<Page>();
        private int pageHistoryPos_;
        private float time_;
        private bool started_;
        private bool finished_;
        private object finishTag_;
        private PageCollection pages_;
        private SoundPlayer musicPlayer_;
        private SoundPlayer hoverPlayer_;
        private SoundPlayer secondaryHoverPlayer_;
        private SoundPlayer clickPlayer_;
        private SoundPlayer secondaryClickPlayer_;
        private Cursor cursor_;
        private int suspendCount_;

        #endregion

        #region Instance Events

        /// <summary>
        /// Occurs when the instance is disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Occurs when the value of the
        /// <see cref="Menu.Music"/> property changes.
        /// </summary>
        public event EventHandler MusicChanged;

        /// <summary>
        /// Occurs when the value of the
        /// <see cref="Menu.HoverSound"/> property changes.
        /// </summary>
        public event EventHandler HoverSoundChanged;

        /// <summary>
        /// Occurs when the value of the
        /// <see cref="Menu.ClickSound"/> property changes.
        /// </summary>
        public event EventHandler ClickSoundChanged;

        /// <summary>
        /// Occurs when the value of the
        /// <see cref="Menu.Cursor"/> property changes.
        /// </summary>
        public event EventHandler CursorChanged;

        /// <summary>
        /// Occurs when the value of the
        /// <see cref="Menu.ActivePage"/> property changes.
        /// </summary>
        public event EventHandler ActivePageChanged;

        #endregion

        #region Nested Types

        /// <summary>
        /// Represents a collection of pages, indexed by <see cref="Page.Name"/>
        /// and <see cref="object.GetType()"/>.
        /// </summary>
        [Browsable(false)]
        public sealed class PageCollection
            : UnorderedCollection<Page>
        {
            #region Dictionaries

            private Dictionary<string, Page> dictionary_ = new Dictionary<string, Page>();
            private Dictionary<Type, Page> typeDictionary_ = new Dictionary<Type, Page>();

            #endregion

            #region Initialization

            /// <summary>
            /// Constructs a <see cref="Menu.PageCollection"/>
            /// with default settings.
            /// </summary>
            public PageCollection()
            {
            }

            #endregion

            #region Instance Properties

            /// <summary>
            /// Retrieves an item by index.
            /// </summary>
            /// <param name="name">
            /// A named item index.
            /// </param>
            /// <returns>
            /// The item or null if not found.
            /// </returns>
            public Page this[string name]
            {
                get
                {
                    // This throws KeyNotFoundException for an unknown name rather than returning
                    // null. Use TryGetNamedItem when the name may be missing.
                    return (dictionary_[name]);
                }
            }

            /// <summary>
            /// Retrieves an item by index.
            /// </summary>
            /// <param name="type">
            /// A typed item index.
            /// </param>
            /// <returns>
            /// The item or null if not found.
            /// </returns>
            public Page this[Type type]
            {
                get
                {
                    // This throws KeyNotFoundException for an unregistered type. Base types below
                    // Page resolve to the page that registered them.
                    return (typeDictionary_[type]);
                }
            }

            /// <summary>
            /// Gets a collection of names used to identify items.
            /// </summary>
            [Browsable(false)]
            public ICollection<string> Names
            {
                get
                {
                    return (dictionary_.Keys);
                }
            }

            /// <summary>
            /// Gets a collection of types used to identify items.
            /// </summary>
            [Browsable(false)]
            public ICollection<Type> Types
            {
                get
                {
                    return (typeDictionary_.Keys);
                }
            }

            #endregion

            #region Instance Methods

            /// <summary>
            /// Gets an item of the specified type.
            /// </summary>
            /// <typeparam name="T">
            /// The requested type.
            /// </typeparam>
            /// <returns>
            /// The first item in the collection that
            /// holds the requested type.
            /// </returns>
            public T OfType<T>()
                where T : Page
            {
                // This throws KeyNotFoundException when no page is registered under typeof(T). A
                // base type resolves to the derived page that registered it.
                return ((T)typeDictionary_[typeof(T)]);
            }

            /// <summary>
            /// Determines if an item with the specified name is in the collection.
            /// </summary>
            /// <param name="name">
            /// The item name to look for.
            /// </param>
            /// <returns>
            /// True if the item is present
            /// in the collection; otherwise, false.
            /// </returns>
            public bool ContainsNamedItem(string name)
            {
                return (dictionary_.ContainsKey(name));
            }

            /// <summary>
            /// Determines if an item with the specified type is in the collection.
            /// </summary>
            /// <param name="type">
            /// The item type to look for.
            /// </param>
            /// <returns>
            /// True if the item is present
            /// in the collection; otherwise, false.
            /// </returns>
            public bool ContainsItemOfType(Type type)
            {
                return (typeDictionary_.ContainsKey(type));
            }

            /// <summary>
            /// Determines if an item with the specified type is in the collection.
            /// </summary>
            /// <typeparam name="T">
            /// The requested type.
            /// </typeparam>
            /// <returns>
            /// True if the item is present
            /// in the collection; otherwise, false.
            /// </returns>
            public bool ContainsItemOfType<T>()
                where T : Page
            {
                return (typeDictionary_.ContainsKey(typeof(T)));
            }

            /// <summary>
            /// Returns a named item in the collection or null if not found.
            /// </summary>
            /// <param name="name">
            /// The item name to look for.
            /// </param>
            /// <returns>
            /// The item or null if not found.
            /// </returns>
            public Page TryGetNamedItem(string name)
            {
                Page item;
                dictionary_.TryGetValue(name, out item);
                return (item);
            }

            /// <summary>
            /// Returns an item with the specified type in the collection
            /// or null if not found.
            /// </summary>
            /// <param name="type">
            /// The item type to look for.
            /// </param>
            /// <returns>
            /// The item or null if not found.
            /// </returns>
            public Page TryGetItemOfType(Type type)
            {
                Page item;
                typeDictionary_.TryGetValue(type, out item);
                return (item);
            }

            /// <summary>
            /// Returns an item with the specified type in the collection
            /// or null if not found.
            /// </summary>
            /// <typeparam name="T">
            /// The requested type.
            /// </typeparam>
            /// <returns>
            /// The item or null if not found.
            /// </returns>
            public T TryGetItemOfType<T>()
                where T : Page
            {
                Page item;
                typeDictionary_.TryGetValue(typeof(T), out item);
                // Casting a null reference succeeds, so a missing type returns null here instead
                // of throwing.
                return ((T)item);
            }

            #endregion

            #region Overridden Methods

            /// <summary>
            /// Raises the <see cref="UnorderedCollection{T}.CollectionChanged"/> event.
            /// </summary>
            /// <param name="e">
            /// A <see cref="CollectionChangeEventArgs"/> that contains the event data.
            /// </param>
            protected override void OnCollectionChanged(CollectionChangeEventArgs e)
            {
                base.OnCollectionChanged(e);

                if (e.Action == CollectionChangeAction.Add)
                {
                    Page page = (Page)e.Element;

                    // Each page is registered under its runtime type and every base type up to,
                    // but not including, Page. Dictionary.Add throws ArgumentException if another
                    // page already holds one of these types or names. So two pages that share a
                    // base class below Page, or whose types share a simple name, cannot both be
                    // added. A page whose type is exactly Page is never indexed.
                    for (Type type = page.GetType(); type != typeof(Page); type = type.BaseType)
                    {
                        // The key is the simple Type.Name, without the namespace, so types with
                        // the same simple name in different namespaces collide.
                        dictionary_.Add(type.Name, page);
                        typeDictionary_.Add(type, page);
                    }
                }
                else if (e.Action == CollectionChangeAction.Remove)
                {
                    Page page = (Page)e.Element;

                    // This walks the same type chain as the add branch, so every key the page was
                    // registered under is removed. Removal is by key, not by page.
                    for (Type type = page.GetType(); type != typeof(Page); type = type.BaseType)
                    {
                        typeDictionary_.Remove(type);
                        dictionary_.Remove(type.Name);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Releases the resources used by the <see cref="Menu"/>.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose of owned resources when the
            // user wants full control over our resources
            // and when the user is no longer using us.

            if (disposing)
            {
                // Dispose of collections.

                if (pages_ != null)
                {
                    // Remove each page from the collection, then dispose of it.

                    while (pages_.Count > 0)
                    {
                        // Pages are taken from the end, and each one is removed before it is
                        // disposed. Each removal goes through the collection events, so the page's
                        // Owner is cleared, ActivePage is reset and the history is cleared while
                        // pageHistory_ still exists.
                        Page page = pages_[pages_.Count - 1];
                        pages_.RemoveAt(pages_.Count - 1);
                        page.Dispose();
                    }

                    pages_ = null;
                }

                // Dispose of owned components.

                if (cursor_ != null)
                {
                    cursor_.Dispose();
                    cursor_ = null;
                }

                // Dispose of owned sounds.

                if (secondaryClickPlayer_ != null)
                {
                    // Each secondary player was cloned from its primary by the sound setters, so
                    // the menu owns and disposes both.
                    secondaryClickPlayer_.Dispose();
                    secondaryClickPlayer_ = null;
                }
                if (clickPlayer_ != null)
                {
                    clickPlayer_.Dispose();
                    clickPlayer_ = null;
                }
                if (secondaryHoverPlayer_ != null)
                {
                    secondaryHoverPlayer_.Dispose();
                    secondaryHoverPlayer_ = null;
                }
                if (hoverPlayer_ != null)
                {
                    hoverPlayer_.Dispose();
                    hoverPlayer_ = null;
                }
                if (musicPlayer_ != null)
                {
                    musicPlayer_.Dispose();
                    musicPlayer_ = null;
                }

                // Clear stored values.

                activePage_ = null;
                // The history is nulled only after the page loop. OnPageRemoved calls
                // pageHistory_.Clear() for every removal, so that loop needs the list to still
                // exist.
                pageHistory_ = null;
                finishTag_ = null;

                // Clear events.

                MusicChanged = null;
                HoverSoundChanged = null;
                ClickSoundChanged = null;
                CursorChanged = null;
                ActivePageChanged = null;
            }

            // Flag as disposed. Components we own or reference may or may not be.

            disposed_ = true;

            // Raise events at the last possible moment.

            if (disposing)
            {
                // Raise after the disposed flag is set.

                if (Disposed != null)
                {
                    // Disposed is raised only after disposed_ is set, so handlers see IsDisposed
                    // as true. The handler list is then cleared so it cannot fire twice.
                    Disposed(this, EventArgs.Empty);
                    Disposed = null;
                }
            }
        }

        /// <summary>
        /// Releases all resources used by the <see cref="Menu"/>.
        /// </summary>
        [Browsable(false)]
        public void Dispose()
        {
            // Dispose the instance, releasing both managed and unmanaged resources.

            disposing_ = true;
            Dispose(true);
            disposing_ = false;
        }

        /// <summary>
        /// Plays the sound associated with the
        /// <see cref="Menu.HoverSound"/> property.
        /// </summary>
        public void PlayHoverSound()
        {
            if (hoverPlayer_ != null)
            {
                // If the primary player is still sounding, the secondary clone is restarted
                // instead, so two quick hovers overlap rather than cutting each other off. The
                // setter always creates the clone whenever the primary is non-null.
                if (hoverPlayer_.Playing)
                {
                    secondaryHoverPlayer_.Stop();
                    secondaryHoverPlayer_.Play();
                }
                else
                {
                    hoverPlayer_.Stop();
                    hoverPlayer_.Play();
                }
            }
        }

        /// <summary>
        /// Plays the sound associated with the
        /// <see cref="Menu.ClickSound"/> property.
        /// </summary>
        public void PlayClickSound()
        {
            if (clickPlayer_ != null)
            {
                // This uses the same overlap scheme as PlayHoverSound, with the clone from the
                // ClickSound setter.
                if (clickPlayer_.Playing)
                {
                    secondaryClickPlayer_.Stop();
                    secondaryClickPlayer_.Play();
                }
                else
                {
                    clickPlayer_.Stop();
                    clickPlayer_.Play();
                }
            }
        }

        /// <summary>
        /// Returns to the previous element in the page history.
        /// </summary>
        public void NavigateBackward()
        {
            // pageHistoryPos_ is the number of entries behind the current page. Moving back reads
            // the entry just before that position, so nothing happens at position 0.
            if (pageHistoryPos_ - 1 >= 0)
            {
                // A history entry can be null, because the setter records whatever page was active
                // before, including none.
                Page page = pageHistory_[--pageHistoryPos_];
                pageHistory_[pageHistoryPos_] = activePage_;

                if (started_ && activePage_ != null)
                {
                    activePage_.RaiseDeactivateEvent();
                }
                activePage_ = page;
                // Restarting the offset makes the page's own clock start at zero. For example, if
                // the page is shown at menu time 10 and the menu is now at 12.5, OnUpdate passes
                // 2.5.
                activePageTimeOffset_ = time_;
                if (started_ && activePage_ != null)
                {
                    activePage_.RaiseActivatedEvent();
                }

                // Navigation never inserts into the history; it moves the position and stores the
                // page being left in the slot just read. So going back and then forward returns to
                // the same entries.
                RaiseActivePageChangedEvent();
            }
        }

        /// <summary>
        /// Returns to the next element in the page history.
        /// </summary>
        public void NavigateForward()
        {
            // Forward is possible only while entries remain past the position, which happens after
            // NavigateBackward.
            if (pageHistoryPos_ < pageHistory_.Count)
            {
                Page page = pageHistory_[pageHistoryPos_];
                pageHistory_[pageHistoryPos_++] = activePage_;

                if (started_ && activePage_ != null)
                {
                    activePage_.RaiseDeactivateEvent();
                }
                activePage_ = page;
                activePageTimeOffset_ = time_;
                if (started_ && activePage_ != null)
                {
                    activePage_.RaiseActivatedEvent();
                }

                RaiseActivePageChangedEvent();
            }
        }

        /// <summary>
        /// Gracefully shuts down any work in progress.
        /// </summary>
        public void Finish()
        {
            // Only the first call has any effect. Once finished, Update returns at once for good
            // and no page is updated again.
            if (!finished_)
            {
                finished_ = true;
            }
        }

        /// <summary>
        /// Gracefully shuts down any work in progress.
        /// </summary>
        /// <param name="finishTag">
        /// An object that can be used to route actions.
        /// </param>
        public void Finish(object finishTag)
        {
            // The tag is stored only by the first Finish call, so a later tagged call cannot
            // replace it. An untagged Finish leaves FinishTag unchanged.
            if (!finished_)
            {
                finished_ = true;
                finishTag_ = finishTag;
            }
        }

        /// <summary>
        /// Updates the user interface.
        /// </summary>
        /// <param name="time">
        /// The total simulated time in seconds.
        /// </param>
        /// <param name="timeStep">
        /// The interval between every update, in seconds.
        /// </param>
        public void Update(float time, float timeStep)
        {
            if (finished_)
            {
                return;
            }

            // Start is raised from the first Update, before time_ is assigned. So OnStart, and any
            // page activated in it, still sees the previous time_, which is 0 before the first
            // update.
            if (!started_)
            {
                RaiseStartEvent();
            }

            time_ = time;
            // This is skipped while disposing or after disposal, even though time_ has already
            // been stored.
            RaiseUpdateEvent(new UpdateEventArgs(time, timeStep));
        }

        /// <summary>
        /// Repaints the user interface.
        /// </summary>
        public void Paint()
        {
            Paint(Renderer.Current);
        }

        /// <summary>
        /// Repaints the user interface.
        /// </summary>
        /// <param name="renderer">
        /// The object to paint with.
        /// </param>
        public void Paint(Renderer renderer)
        {
            RaisePaintEvent(new PaintEventArgs(renderer));
        }

        /// <summary>
        /// Reshapes the user interface.
        /// </summary>
        public void Reshape()
        {
            RaiseReshapeEvent();
        }

        /// <summary>
        /// Suspends the music and the pages. Suspensions nest: only the first one suspends, and
        /// each needs a matching Resume.
        /// </summary>
        public void Suspend()
        {
            suspendCount_++;
            if (suspendCount_ == 1)
            {
                if (musicPlayer_ != null)
                    musicPlayer_.Suspend();
                foreach (Page page in Pages)
                    page.RaiseSuspendedEvent();
            }
        }

        /// <summary>
        /// Resumes the pages and the music when the last suspension is released.
        /// </summary>
        public void Resume()
        {
            if (suspendCount_ == 1)
            {
                foreach (Page page in Pages)
                    page.RaiseResumeEvent();
                if (musicPlayer_ != null)
                    musicPlayer_.Resume();
            }
            suspendCount_--;
        }

        /// <summary>
        /// Gets whether the menu is suspended.
        /// </summary>
        [Browsable(false)]
        public bool IsSuspended
        {
            get { return suspendCount_ > 0; }
        }

        /// <summary>
        /// Raises the <see cref="Menu.MusicChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnMusicChanged(EventArgs e)
        {
            if (MusicChanged != null)
            {
                MusicChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Menu.HoverSoundChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnHoverSoundChanged(EventArgs e)
        {
            if (HoverSoundChanged != null)
            {
                HoverSoundChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Menu.ClickSoundChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnClickSoundChanged(EventArgs e)
        {
            if (ClickSoundChanged != null)
            {
                ClickSoundChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Menu.CursorChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnCursorChanged(EventArgs e)
        {
            if (CursorChanged != null)
            {
                CursorChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Menu.ActivePageChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnActivePageChanged(EventArgs e)
        {
            if (ActivePageChanged != null)
            {
                ActivePageChanged(this, e);
            }
        }

        /// <summary>
        /// Handles the addition of a page to <see cref="Menu.Pages"/>.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PageEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnPageAdded(PageEventArgs e)
        {
            // The first page added becomes the active page. Since it is added before Update starts
            // the menu, no history entry is recorded and no activation event fires yet.
            if (ActivePage == null)
            {
                ActivePage = e.Page;
            }

            // Any add or remove clears the history and its position. Otherwise entries could point
            // at pages that are no longer in the collection.
            pageHistory_.Clear();
            pageHistoryPos_ = 0;
        }

        /// <summary>
        /// Handles the removal of a page from <see cref="Menu.Pages"/>.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PageEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnPageRemoved(PageEventArgs e)
        {
            // Removing the active page leaves the menu with no active page. No other page is
            // chosen automatically.
            if (ActivePage == e.Page)
            {
                ActivePage = null;
            }

            pageHistory_.Clear();
            pageHistoryPos_ = 0;
        }

        /// <summary>
        /// Performs one-time only initialization.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnStart(EventArgs e)
        {
            // Music is started only here, on the first Update. A player assigned through Music
            // after start is not played by this class.
            if (musicPlayer_ != null)
            {
                musicPlayer_.Play();
            }

            // Activation is deferred until start. Before start, the ActivePage setter skips the
            // Activated and Deactivate events.
            if (activePage_ != null)
            {
                activePage_.RaiseActivatedEvent();
            }
        }

        /// <summary>
        /// Updates the active page.
        /// </summary>
        /// <param name="e">
        /// An <see cref="UpdateEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnUpdate(UpdateEventArgs e)
        {
            // Update the active page sub-system.

            if (activePage_ != null)
            {
                // The page receives time relative to when it became active, using the offset
                // recorded by the setter or navigation.
                activePage_.Update(e.Time - activePageTimeOffset_, e.TimeStep);
            }
        }

        /// <summary>
        /// Paints the active page and the cursor.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PaintEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnPaint(PaintEventArgs e)
        {
            // Paint active page.

            if (activePage_ != null)
            {
                activePage_.Paint(e.Renderer);
            }

            // Paint cursor.

            if (cursor_ != null)
            {
                cursor_.Paint(e.Renderer);
            }
        }

        /// <summary>
        /// Reshapes the cursor.
        /// </summary>
        /// <param name="e">
        /// An <see cref="EventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnReshape(EventArgs e)
        {
            if (cursor_ != null)
            {
                cursor_.Reshape();
            }
        }

        /// <summary>
        /// Forwards character input to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="CharacterInputEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnCharacterInput(CharacterInputEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseCharacterInputEvent(e);
            }
        }

        /// <summary>
        /// Forwards a key press to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnKeyPressed(KeyEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseKeyPressedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a key release to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnKeyReleased(KeyEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseKeyReleasedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a mouse button press to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseButtonEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnMouseButtonPressed(MouseButtonEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseMouseButtonPressedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a mouse button release to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseButtonEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnMouseButtonReleased(MouseButtonEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseMouseButtonReleasedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a mouse axis change to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseAxisEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnMouseAxisChanged(MouseAxisEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseMouseAxisChangedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a controller button press to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerButtonEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnControllerButtonPressed(ControllerButtonEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseControllerButtonPressedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a controller button release to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerButtonEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnControllerButtonReleased(ControllerButtonEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseControllerButtonReleasedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a controller axis change to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerAxisEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnControllerAxisChanged(ControllerAxisEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseControllerAxisChangedEvent(e);
            }
        }

        /// <summary>
        /// Forwards a controller directional pad change to the active page.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerDPadEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnControllerDPadChanged(ControllerDPadEventArgs e)
        {
            if (activePage_ != null)
            {
                activePage_.RaiseControllerDPadChangedEvent(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Menu.MusicChanged"/> event.
        /// </summary>
        private void RaiseMusicChangedEvent()
        {
            if (IsDisposed)
            {
                return;
            }

            OnMusicChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="Menu.HoverSoundChanged"/> event.
        /// </summary>
        private void RaiseHoverSoundChangedEvent()
        {
            if (IsDisposed)
            {
                return;
            }

            OnHoverSoundChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="Menu.ClickSoundChanged"/> event.
        /// </summary>
        private void RaiseClickSoundChangedEvent()
        {
            if (IsDisposed)
            {
                return;
            }

            OnClickSoundChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="Menu.CursorChanged"/> event.
        /// </summary>
        private void RaiseCursorChangedEvent()
        {
            if (IsDisposed)
            {
                return;
            }

            OnCursorChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="Menu.ActivePageChanged"/> event.
        /// </summary>
        private void RaiseActivePageChangedEvent()
        {
            if (IsDisposed)
            {
                return;
            }

            OnActivePageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the instance that a page was added.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PageEventArgs"/> that contains the event data.
        /// </param>
        private void RaisePageAddedEvent(PageEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            OnPageAdded(e);
        }

        /// <summary>
        /// Notifies the instance that a page was removed.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PageEventArgs"/> that contains the event data.
        /// </param>
        private void RaisePageRemovedEvent(PageEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            OnPageRemoved(e);
        }

        /// <summary>
        /// Performs one-time only initialization.
        /// </summary>
        private void RaiseStartEvent()
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Guarantee the act of one-time only initialization being done once only!

            if (started_)
            {
                throw new InvalidOperationException();
            }

            // Raise the event.

            OnStart(EventArgs.Empty);
            started_ = true;
        }

        /// <summary>
        /// Updates the instance.
        /// </summary>
        /// <param name="e">
        /// An <see cref="UpdateEventArgs"/> that contains the event data.
        /// </param>
        private void RaiseUpdateEvent(UpdateEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnUpdate(e);
        }

        /// <summary>
        /// Paints the instance.
        /// </summary>
        /// <param name="e">
        /// A <see cref="PaintEventArgs"/> that contains the event data.
        /// </param>
        private void RaisePaintEvent(PaintEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnPaint(e);
        }

        /// <summary>
        /// Reshapes the instance.
        /// </summary>
        private void RaiseReshapeEvent()
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnReshape(EventArgs.Empty);
        }

        /// <summary>
        /// Handles character input.
        /// </summary>
        /// <param name="e">
        /// A <see cref="CharacterInputEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseCharacterInputEvent(CharacterInputEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnCharacterInput(e);
        }

        /// <summary>
        /// Handles a key press.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseKeyPressedEvent(KeyEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnKeyPressed(e);
        }

        /// <summary>
        /// Handles a key release.
        /// </summary>
        /// <param name="e">
        /// A <see cref="KeyEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseKeyReleasedEvent(KeyEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnKeyReleased(e);
        }

        /// <summary>
        /// Handles a mouse button press.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseButtonEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseMouseButtonPressedEvent(MouseButtonEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnMouseButtonPressed(e);
        }

        /// <summary>
        /// Handles a mouse button release.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseButtonEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseMouseButtonReleasedEvent(MouseButtonEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnMouseButtonReleased(e);
        }

        /// <summary>
        /// Handles a mouse axis change.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseAxisEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseMouseAxisChangedEvent(MouseAxisEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnMouseAxisChanged(e);
        }

        /// <summary>
        /// Handles a controller button press.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerButtonEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseControllerButtonPressedEvent(ControllerButtonEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnControllerButtonPressed(e);
        }

        /// <summary>
        /// Handles a controller button release.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerButtonEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseControllerButtonReleasedEvent(ControllerButtonEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnControllerButtonReleased(e);
        }

        /// <summary>
        /// Handles a controller axis change.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerAxisEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseControllerAxisChangedEvent(ControllerAxisEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnControllerAxisChanged(e);
        }

        /// <summary>
        /// Handles a controller directional pad change.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ControllerDPadEventArgs"/> that contains the event data.
        /// </param>
        public void RaiseControllerDPadChangedEvent(ControllerDPadEventArgs e)
        {
            // Cannot raise events on a dying primitive.

            if (IsDisposed || Disposing)
            {
                return;
            }

            // Raise the event.

            OnControllerDPadChanged(e);
        }

        /// <summary>
        /// Handles page collection events.
        /// </summary>
        /// <param name="sender">
        /// The event originator.
        /// </param>
        /// <param name="e">
        /// A <see cref="CollectionChangeEventArgs"/> that contains the event data.
        /// </param>
        private void HandlePageCollectionChangingEvent(object sender, CollectionChangeEventArgs e)
        {
            // Recall argument data.

            Page page = (Page)e.Element;

            // Raise menu changing events first!

            page.RaiseMenuChangingEvent();
        }

        /// <summary>
        /// Handles page collection events.
        /// </summary>
        /// <param name="sender">
        /// The event originator.
        /// </param>
        /// <param name="e">
        /// A <see cref="CollectionChangeEventArgs"/> that contains the event data.
        /// </param>
        private void HandlePageCollectionChangedEvent(object sender, CollectionChangeEventArgs e)
        {
            // Recall argument data.

            Page page = (Page)e.Element;

            // Update page container object, if necessary.

            page.Owner = e.Action == CollectionChangeAction.Add ? this : null;

            // Raise page event, if necessary.

            if (e.Action == CollectionChangeAction.Add)
            {
                RaisePageAddedEvent(new PageEventArgs(page));
            }
            else if (e.Action == CollectionChangeAction.Remove)
            {
                RaisePageRemovedEvent(new PageEventArgs(page));
            }

            // Raise menu changed events last!

            page.RaiseMenuChangedEvent();
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets a value indicating whether the <see cref="Menu"/>
        /// is in the process of being disposed.
        /// </summary>
        [Browsable(false)]
        public bool Disposing
        {
            get
            {
                return (disposing_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Menu"/>
        /// is disposed.
        /// </summary>
        [Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return (disposed_);
            }
        }

        /// <summary>
        /// Gets or sets a sound to play in a continuous loop.
        /// </summary>
        public SoundPlayer Music
        {
            get
            {
                return (musicPlayer_);
            }
            set
            {
                // Assigning the same instance again is a no-op. Assigning a different one disposes
                // the old player, because the menu owns whatever is assigned here.
                if (musicPlayer_ != value)
                {
                    // Dispose of old player, if any.

                    if (musicPlayer_ != null)
                    {
                        musicPlayer_.Dispose();
                    }

                    // Assign new sound.

                    musicPlayer_ = value;
                    if (musicPlayer_ != null)
                    {
                        // Any player assigned here is forced into the music category and set to
                        // loop, overriding its own settings.
                        musicPlayer_.Category = SoundCategory.Music;
                        musicPlayer_.Looping = true;
                    }
                    RaiseMusicChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets a sound to play when a page element is hovered over.
        /// </summary>
        public SoundPlayer HoverSound
        {
            get
            {
                return (hoverPlayer_);
            }
            set
            {
                // The menu owns both the primary and its clone. Replacing the sound disposes both,
                // so a caller must not keep using a player after replacing it.
                if (hoverPlayer_ != value)
                {
                    // Dispose of old players, if any.

                    if (secondaryHoverPlayer_ != null)
                    {
                        secondaryHoverPlayer_.Dispose();
                    }

                    if (hoverPlayer_ != null)
                    {
                        hoverPlayer_.Dispose();
                    }

                    // Assign new sound and create a secondary player for the sound.

                    hoverPlayer_ = value;
                    // The clone is the secondary player that PlayHoverSound uses for overlapping
                    // playback. A null sound leaves both players null.
                    secondaryHoverPlayer_ = value != null ? value.Clone() : null;
                    RaiseHoverSoundChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets a sound to play when a page element is clicked on.
        /// </summary>
        public SoundPlayer ClickSound
        {
            get
            {
                return (clickPlayer_);
            }
            set
            {
                if (clickPlayer_ != value)
                {
                    // Dispose of old players, if any.

                    if (secondaryClickPlayer_ != null)
                    {
                        secondaryClickPlayer_.Dispose();
                    }

                    if (clickPlayer_ != null)
                    {
                        clickPlayer_.Dispose();
                    }

                    // Assign new sound and create a secondary player for the sound.

                    clickPlayer_ = value;
                    // The clone is the secondary player that PlayClickSound uses for overlapping
                    // playback.
                    secondaryClickPlayer_ = value != null ? value.Clone() : null;
                    RaiseClickSoundChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets the user interface cursor.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                return (cursor_);
            }
            set
            {
                if (cursor_ != value)
                {
                    // The menu owns the cursor, so replacing it disposes the previous one.
                    if (cursor_ != null)
                    {
                        cursor_.Dispose();
                    }

                    cursor_ = value;
                    RaiseCursorChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets a collection of available user interface pages.
        /// </summary>
        public PageCollection Pages
        {
            get
            {
                // The collection is created lazily, and the change handlers are attached once,
                // when it is created.
                if (pages_ == null)
                {
                    pages_ = new PageCollection();

                    pages_.CollectionChanging += new CollectionChangeEventHandler(HandlePageCollectionChangingEvent);
                    pages_.CollectionChanged += new CollectionChangeEventHandler(HandlePageCollectionChangedEvent);
                }

                return (pages_);
            }
        }

        /// <summary>
        /// Gets or sets the active user interface page.
        /// </summary>
        [Browsable(false)]
        public Page ActivePage
        {
            get
            {
                return (activePage_);
            }
            set
            {
                if (activePage_ != value)
                {
                    // Ensure page is owned by us.

                    if (value != null && !Pages.Contains(value))
                    {
                        throw new InvalidOperationException();
                    }

                    // Deactivate old page.

                    if (started_)
                    {
                        if (activePage_ != null)
                        {
                            activePage_.RaiseDeactivateEvent();
                        }
                    }

                    // Update page history.

                    if (started_)
                    {
                        // The previous page, which may be null, is inserted at the current
                        // position and the position advances past it. Entries after the position
                        // stay in place, so forward navigation can still reach them.
                        pageHistory_.Insert(pageHistoryPos_++, activePage_);
                    }

                    // Assign new page.

                    activePage_ = value;
                    // The new page's clock restarts at zero relative to the current menu time.
                    activePageTimeOffset_ = time_;

                    // Activate new page.

                    if (started_)
                    {
                        if (activePage_ != null)
                        {
                            activePage_.RaiseActivatedEvent();
                        }
                    }

                    // Raise core event.

                    RaiseActivePageChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets the total simulated game time in seconds.
        /// </summary>
        [Browsable(false)]
        public float Time
        {
            get
            {
                return (time_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the one-time
        /// only initialization process was performed or not.
        /// </summary>
        [Browsable(false)]
        public bool IsStarted
        {
            get
            {
                return (started_);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the shutdown process started.
        /// </summary>
        [Browsable(false)]
        public bool IsFinished
        {
            get
            {
                return (finished_);
            }
        }

        /// <summary>
        /// Gets or sets an object that can be used to route actions.
        /// </summary>
        [Browsable(false)]
        public object FinishTag
        {
            get
            {
                return (finishTag_);
            }
            set
            {
                finishTag_ = value;
            }
        }

        #endregion
    }
}
