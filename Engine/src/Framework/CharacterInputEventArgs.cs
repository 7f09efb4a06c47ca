/*
 * Carries one typed character to event handlers, along with a Handled flag that handlers can set
 * and read back.
 */
using System;
using Engine.Graphics;


namespace Engine.Framework
{
    #region CharacterInputEventArgs

    public sealed class CharacterInputEventArgs : EventArgs
    {
        #region Fields

        private char character_;
        private bool handled_;

        #endregion

        #region Constructors

        /// <summary>
        /// The parameterless form leaves Character at the default char value '\0'.
        /// </summary>
        public CharacterInputEventArgs()
            : base()
        {
        }

        public CharacterInputEventArgs(char character)
            : base()
        {
            character_ = character;
        }

        #endregion

        #region Properties

        public char Character
        {
            get
            {
                return character_;
            }
        }

        /// <summary>
        /// Starts false and is only changed through this setter.
        /// </summary>
        public bool Handled
        {
            get
            {
                return handled_;
            }
            set
            {
                handled_ = value;
            }
        }

        #endregion
    }
    #endregion
}
