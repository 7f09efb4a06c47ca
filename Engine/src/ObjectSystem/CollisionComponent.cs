/*
 * Keeps a physics collider attached to a game object in step with the game world. The component
 * holds at most one collider at a time. It registers that collider with the current world's
 * dynamics colliders and unregisters it when the world changes or the collider is replaced.
 * Collision flags and material coefficients live in cached fields: each newly assigned collider
 * receives them, and they are refreshed from the collider whenever a property is read, so settings
 * made before a collider exists are kept. Replacing the collider raises this component's
 * ColliderChanged event and the owning game object's collider-changed notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Physics;

namespace Engine.ObjectSystem
{
    /// <summary>Represents a base collision component.</summary>   
    [Category("Physics")]
    [GameObjectComponent]
    public abstract class CollisionComponent : Component
    {
        /// <summary>
        /// Collider held by this component, or null. Replacing it through the Collider setter
        /// disposes the old one.
        /// </summary>
        private Collider collider_ = null;
        private bool collisionDetection_ = true;
        /// <summary>
        /// Cached settings: each is copied onto a newly assigned collider and overwritten from the
        /// live collider on every getter call.
        /// </summary>
        private CollisionCategories collisionCategory_ = CollisionCategories.Scenery;
        /// <summary>
        /// Default mask: Scenery, the default category above, is not among these flags.
        /// </summary>
        private CollisionCategories collisionMask_ =
            CollisionCategories.Default | CollisionCategories.Actor | CollisionCategories.Debris |
            CollisionCategories.Sensor | CollisionCategories.Character | CollisionCategories.Category6 |
            CollisionCategories.Category7 | CollisionCategories.Category8 | CollisionCategories.Category9 |
            CollisionCategories.Category10 | CollisionCategories.Category11 | CollisionCategories.Category12 |
            CollisionCategories.Category13 | CollisionCategories.Category14 | CollisionCategories.Category15;
        private bool collisionResponse_ = true;
        private float friction_ = 0.5f;
        private float restitution_;


        ///<summary></summary>
        public event EventHandler ColliderChanged;


        ///<summary></summary>
        protected CollisionComponent()
        {
        }


        ///<summary></summary>
        protected override void Dispose(bool disposing)
        {
            // Assigning null runs the full Collider setter path: removal from the dynamics world,
            // disposal and the change notifications.
            if(disposing)
            {
                Collider = null;
                // Handlers are cleared only after the collider is released, so a notification from
                // that release reaches existing subscribers unless RaiseColliderChangedEvent
                // suppresses it.
                ColliderChanged = null;
            }
            base.Dispose(disposing);
        }


        ///<summary></summary>
        [Framework.NonSerializable]
        [Browsable(false)]
        public Collider Collider
        {
            get
            {
                return collider_;
            }
            set
            {
                // Reassigning the same collider does nothing: nothing is removed, disposed or
                // raised.
                if(collider_ != value)
                {
                    // A collider that reports an owner is rejected before any state changes, so
                    // the current collider stays in place.
                    if(value != null && value.HasOwner)
                    {
                        throw new InvalidOperationException();
                    }

                    // The old collider is unregistered before it is disposed, so this path does
                    // not leave a disposed collider in the world's list.
                    if(collider_ != null)
                    {
                        if(this.GameWorld != null)
                        {
                            this.GameWorld.DynamicsWorld.Colliders.Remove(collider_);
                        }
                        collider_.Dispose();
                        collider_ = null;
                    }

                    collider_ = value;

                    // The cached settings are pushed onto the new collider, including values set
                    // while no collider existed. The cache reflects a replaced collider only as of
                    // the last getter or setter call on these properties.
                    if(collider_ != null)
                    {
                        collider_.CollisionDetection = collisionDetection_;
                        collider_.CollisionCategory = (int)collisionCategory_;
                        collider_.CollisionMask = (int)collisionMask_;
                        collider_.CollisionResponse = collisionResponse_;
                        collider_.FrictionCoefficient = friction_;
                        collider_.RestitutionCoefficient = restitution_;

                        if(this.GameObject != null)
                        {
                            collider_.Name = this.GameObject.Name;
                        }

                        // Registration happens only while in a world; otherwise OnGameWorldChanged
                        // adds the collider later.
                        if(this.GameWorld != null)
                        {
                            this.GameWorld.DynamicsWorld.Colliders.Add(collider_);
                        }
                    }

                    // The component event checks disposal state first, while the game object
                    // notification below is raised whenever a game object is attached.
                    RaiseColliderChangedEvent();

                    if(this.GameObject != null)
                    {
                        this.GameObject.RaiseColliderChangedEvent();
                    }
                }
            }
        }


        ///<summary></summary>
        [Category("Collision")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool CollisionDetection
        {
            // Reading refreshes the cache from the live collider, so changes made directly on the
            // collider carry over to a later replacement. The other collision and material
            // properties follow the same pattern.
            get
            {
                if(collider_ != null)
                {
                    collisionDetection_ = collider_.CollisionDetection;
                }
                return collisionDetection_;
            }
            set
            {
                // The cache is written first, so the value persists while no collider is attached.
                collisionDetection_ = value;
                if(collider_ != null)
                {
                    collider_.CollisionDetection = collisionDetection_;
                }
            }
        }


        ///<summary></summary>
        [Category("Collision")]
        [Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public CollisionCategories CollisionCategory
        {
            get
            {
                if(collider_ != null)
                {
                    // The collider stores the category as an int; the enum cast carries its bits
                    // back unchanged.
                    collisionCategory_ = (CollisionCategories)collider_.CollisionCategory;
                }
                return collisionCategory_;
            }
            set
            {
                collisionCategory_ = value;
                if(collider_ != null)
                {
                    collider_.CollisionCategory = (int)collisionCategory_;
                }
            }
        }


        ///<summary></summary>
        [Category("Collision")]
        [Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public CollisionCategories CollisionMask
        {
            get
            {
                if(collider_ != null)
                {
                    collisionMask_ = (CollisionCategories)collider_.CollisionMask;
                }
                return collisionMask_;
            }
            set
            {
                collisionMask_ = value;
                if(collider_ != null)
                {
                    collider_.CollisionMask = (int)collisionMask_;
                }
            }
        }


        ///<summary></summary>
        [Category("Collision")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool CollisionResponse
        {
            get
            {
                if(collider_ != null)
                {
                    collisionResponse_ = collider_.CollisionResponse;
                }
                return collisionResponse_;
            }
            set
            {
                collisionResponse_ = value;
                if(collider_ != null)
                {
                    collider_.CollisionResponse = collisionResponse_;
                }
            }
        }


        ///<summary></summary>
        [Category("Material")]
        public float FrictionCoefficient
        {
            get
            {
                if(collider_ != null)
                {
                    friction_ = collider_.FrictionCoefficient;
                }
                return friction_;
            }
            set
            {
                friction_ = value;
                if(collider_ != null)
                {
                    collider_.FrictionCoefficient = friction_;
                }
            }
        }


        ///<summary></summary>
        [DisplayName("Bounciness")]
        [Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("Material")]
        [ValueRange(0f, 1f)]
        public float RestitutionCoefficient
        {
            get
            {
                if(collider_ != null)
                {
                    restitution_ = collider_.RestitutionCoefficient;
                }
                return restitution_;
            }
            set
            {
                // ValueRange declares 0 to 1 for the editor; this setter itself stores any value
                // without clamping.
                restitution_ = value;
                if(collider_ != null)
                {
                    collider_.RestitutionCoefficient = restitution_;
                }
            }
        }


        ///<summary></summary>
        protected override void OnGameObjectChanged(EventArgs e)
        {
            base.OnGameObjectChanged(e);

            // Keeps the collider's name matching the game object's whenever the component is
            // attached to one.
            if(collider_ != null && this.GameObject != null)
            {
                collider_.Name = this.GameObject.Name;
            }
        }


        ///<summary></summary>
        protected override void OnGameWorldChanging(EventArgs e)
        {
            base.OnGameWorldChanging(e);

            // Runs while the old world is still current, so the collider leaves that world's list.
            if(collider_ != null && this.GameWorld != null)
            {
                this.GameWorld.DynamicsWorld.Colliders.Remove(collider_);
            }
        }


        ///<summary></summary>
        protected override void OnGameWorldChanged(EventArgs e)
        {
            // Runs after the switch: the collider joins the new world's dynamics colliders before
            // the base handlers run.
            if(collider_ != null && this.GameWorld != null)
            {
                this.GameWorld.DynamicsWorld.Colliders.Add(collider_);
            }

            base.OnGameWorldChanged(e);
        }


        ///<summary></summary>
        protected override void OnGameObjectNameChanged(NameChangeEventArgs e)
        {
            base.OnGameObjectNameChanged(e);

            if(collider_ != null && this.GameObject != null)
            {
                collider_.Name = this.GameObject.Name;
            }
        }


        ///<summary></summary>
        protected virtual void OnColliderChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list, even if a subscriber detaches in between.
            EventHandler handler = ColliderChanged;
            if(handler != null)
            {
                handler(this, e);
            }
        }


        ///<summary></summary>
        private void RaiseColliderChangedEvent()
        {
            // Suppressed whenever IsDisposed or Disposing is true.
            if(!IsDisposed && !Disposing)
            {
                OnColliderChanged(EventArgs.Empty);
            }
        }
    }
}
