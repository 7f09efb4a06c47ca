/*
 * Runs a menu as a game state: the state holds one menu, passes every update, paint, reshape and
 * input event to it after the base handler, and reacts when the menu reports it is finished. The
 * menu is handed in directly, with ownership chosen by the constructor, or built from a type
 * through Activator. When a finished menu's tag is another menu or a creatable menu type, that
 * menu replaces the current one through the Menu setter. Any other tag ends the state through
 * Finish. An owned menu is disposed when it is replaced or when the state is disposed.
 */
using System;
using System.ComponentModel;
using Engine;
using Engine.Framework;
using Engine.UserInterface;
using Engine.Imaging;

namespace Engine.Framework
{
    /// <summary>
    /// Represents a game state where a menu is rendered.
    /// </summary>
    public class MenuState : GameState
    {
        /// <summary>
        /// Set only by the Type constructor and cleared on dispose; the Menu setter does not change
        /// it, so after a menu swap MenuType still reports the first type.
        /// </summary>
        private Type menuType_;
        private Menu menu_;
        /// <summary>
        /// Ownership flag: when true, this state disposes menu_ when it is replaced or when the
        /// state is disposed. The parameterless constructor leaves it false with no menu.
        /// </summary>
        private bool disposeMenu_;

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuState"/> class.
        /// </summary>
        public MenuState()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuState"/> class.
        /// </summary>
        public MenuState(Menu menu)
        {           
            menu_ = menu;
            // A menu passed without an ownership choice is owned, so it is disposed along with
            // this state.
            disposeMenu_ = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuState"/> class.
        /// </summary>
        public MenuState(Menu menu, bool takeOwnership)
        {
            menu_ = menu;
            // With takeOwnership false the caller keeps the menu alive and must dispose it; this
            // state only drops its reference.
            disposeMenu_ = takeOwnership;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuState"/> class.
        /// </summary>
        public MenuState(Type menuType)
        {
            menuType_ = menuType;
            // Activator.CreateInstance needs a public parameterless constructor and throws if
            // there is none; the cast throws if the type is not a Menu.
            menu_ = (Menu)Activator.CreateInstance(menuType);
            disposeMenu_ = true;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // A borrowed menu is only released, not disposed, but the reference is cleared in both
            // cases.
            if (disposing)
            {
                // Free managed resources.
                if (menu_ != null)
                {
                    if (disposeMenu_)
                    {
                        menu_.Dispose();
                    }
                    menu_ = null;
                }
                menuType_ = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the current instance of the <see cref="MenuState"/> class.
        /// </summary>
        public static MenuState Current
        {
            get
            {
                if (Game.Instance == null)
                    return null;
                // Yields null both when there is no game and when the active state is some other
                // kind of GameState.
                return Game.Instance.GameState as MenuState;
            }
        }

        /// <summary>
        /// Gets the type of the menu.
        /// </summary>
        public Type MenuType
        {
            get
            {
                return menuType_;
            }
        }

        /// <summary>
        /// Gets or sets the menu.
        /// </summary>
        [Browsable(false)]
        public Menu Menu
        {
            get
            {
                return menu_;
            }
            protected set
            {
                // Assigning the menu already held does nothing, so it is neither disposed nor
                // given a new time offset.
                if (menu_ != value)
                {
                    if (menu_ != null && disposeMenu_)
                        menu_.Dispose();

                    menu_ = value;
                    // Any menu assigned here becomes owned, even if the menu it replaces was
                    // borrowed.
                    disposeMenu_ = true;
                    // Sets TimeOffset to the negation of the current Time whenever a different
                    // menu is installed.
                    TimeOffset = -Time;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // Update menu:
            if (menu_ != null)
            {
                menu_.Update(e.Time, e.TimeStep);
                // Checked after each update, so the finished event is raised again on any later
                // update where the same menu still reports it is finished.
                if (menu_.IsFinished)
                {
                    RaiseMenuFinishedEvent(new FinishEventArgs(menu_.FinishTag));
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The menu paints after the base state has painted.
            base.OnPaint(e);

            // Paint menu:
            if (menu_ != null)
                menu_.Paint(e.Renderer);
        }

        /// <inheritdoc/>
        protected override void OnReshape(EventArgs e)
        {

            base.OnReshape(e);

            // Reshape menu:
            if (menu_ != null)
                menu_.Reshape();
        }

        /// <inheritdoc/>
        protected override void OnCharacterInput(CharacterInputEventArgs e)
        {
            // The remaining input handlers all follow this pattern: base handler first, then the
            // same event is passed to the menu if there is one.
            base.OnCharacterInput(e);
            if (menu_ != null)
                menu_.RaiseCharacterInputEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnKeyPressed(Input.KeyEventArgs e)
        {
            base.OnKeyPressed(e);
            if (menu_ != null)
                menu_.RaiseKeyPressedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnKeyReleased(Input.KeyEventArgs e)
        {
            base.OnKeyReleased(e);
            if (menu_ != null)
                menu_.RaiseKeyReleasedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseButtonPressed(Input.MouseButtonEventArgs e)
        {
            base.OnMouseButtonPressed(e);
            if (menu_ != null)
                menu_.RaiseMouseButtonPressedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseButtonReleased(Input.MouseButtonEventArgs e)
        {
            base.OnMouseButtonReleased(e);
            if (menu_ != null)
                menu_.RaiseMouseButtonReleasedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseAxisChanged(Input.MouseAxisEventArgs e)
        {
            base.OnMouseAxisChanged(e);
            if (menu_ != null)
                menu_.RaiseMouseAxisChangedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnControllerButtonPressed(Input.ControllerButtonEventArgs e)
        {
            base.OnControllerButtonPressed(e);
            if (menu_ != null)
                menu_.RaiseControllerButtonPressedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnControllerButtonReleased(Input.ControllerButtonEventArgs e)
        {
            base.OnControllerButtonReleased(e);
            if (menu_ != null)
                menu_.RaiseControllerButtonReleasedEvent(e);
        }

        /// <inheritdoc/>
        protected override void OnControllerAxisChanged(Input.ControllerAxisEventArgs e)
        {
            base.OnControllerAxisChanged(e);
            if (menu_ != null)
                menu_.RaiseControllerAxisChangedEvent(e);
        }

        /// <inheritdoc/>
		protected override void OnControllerDPadChanged(Input.ControllerDPadEventArgs e)
        {
            base.OnControllerDPadChanged(e);
            if (menu_ != null)
                menu_.RaiseControllerDPadChangedEvent(e);
        }

        /// <summary>
        /// Occurs when the menu have completed its execution.
        /// </summary>
        protected virtual void OnMenuFinished(FinishEventArgs e)
        {
            // For example, a tag holding a Menu instance swaps it in; a tag holding
            // typeof(SomeMenu) creates and swaps in a new SomeMenu; a string or null tag ends the
            // state.
            if (e.FinishTag is Menu)
            {
                Menu = (Menu)e.FinishTag;
            }
            else if (e.FinishTag is Type && typeof(Menu).IsAssignableFrom((Type)e.FinishTag) &&
                ((Type)e.FinishTag).GetConstructor(Type.EmptyTypes) != null)
                {
                    // GetConstructor(Type.EmptyTypes) in the condition finds only public
                    // parameterless constructors, so a menu type without one ends the state
                    // instead of failing here.
                    Menu = (Menu)Activator.CreateInstance((Type)e.FinishTag);
                }
            else
            {
                // Types that are not menus, or that cannot be built without arguments, also end up
                // here with the tag passed on unchanged.
                Finish(e.FinishTag);    
            }
        }
        protected void RaiseMenuFinishedEvent(FinishEventArgs e)
        {
            // Skipped while the state is disposing or already disposed, so no menu is swapped in
            // and Finish is not called at that point.
            if (!(IsDisposed || Disposing))
            {
                this.OnMenuFinished(e);
            }
        }

    }

}
