/*
 * Starts this sound component playing when a collision reports a contact point that has lasted
 * more than two ticks.
 */
using Engine.ObjectSystem;
using Engine.Physics;

namespace Engine.ObjectSystem
{
	[GameObjectComponent]
	public class CollisionSound : SoundEffect
	{
		protected override void OnCollision( CollisionEventArgs e )
		{
			base.OnCollision( e );

			//play when lifetime is > 2
			if( e.ContactPoints != null )
			{
				foreach( ContactPoint item in e.ContactPoints )
				{
					if( item.LifetimeInTicks > 2 )
					{
						Playing = true;
						break;
					}
				}
			}
		}
	}
}
