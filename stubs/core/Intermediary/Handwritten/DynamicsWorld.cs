// Stand-in for the native core library (core.dll): the Engine.Physics dynamics world and rigid body
// functions written by hand: the fixed-step clock that calls the tick callback, and rigid bodies
// moved by their velocity, the forces given to them and gravity. Contacts are not computed.
namespace Engine.Physics
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Engine.CoreStandIn;
	using Engine.Math;

	internal static partial class Intermediary
	{
		/// <summary>
		/// The native defaults, as the project configuration states them: 60 steps a second, at
		/// most 8 steps per call of SetTime.
		/// </summary>
		private const double DefaultSimulationPeriod = 1.0 / 60.0;
		private const int DefaultMaxNumberOfIterations = 8;

		private static readonly Vector3 One = new Vector3(1f, 1f, 1f);

		// ------------------------------------------------------------------ the world's clock

		public static double DynamicsWorld_GetSimulationPeriod(HandleRef self)
		{
			return Native.Get(self, "SimulationPeriod", DefaultSimulationPeriod);
		}

		public static double DynamicsWorld_GetSimulationRate(HandleRef self)
		{
			return 1.0 / DynamicsWorld_GetSimulationPeriod(self);
		}

		public static void DynamicsWorld_SetSimulationRate(HandleRef self, double rate)
		{
			Native.Set(self, "SimulationPeriod", 1.0 / rate);
		}

		public static int DynamicsWorld_GetMaxNumberOfIterations(HandleRef self)
		{
			return Native.Get(self, "MaxNumberOfIterations", DefaultMaxNumberOfIterations);
		}

		/// <summary>
		/// Advances the world to a time in fixed steps of SimulationPeriod: the time since the
		/// last call, plus what was left over, gives the number of steps, at most
		/// MaxNumberOfIterations (time beyond that is dropped). Each step moves the rigid bodies,
		/// then calls the tick callback with the step. A time earlier than the last one restarts
		/// the clock there.
		/// </summary>
		public static void DynamicsWorld_SetTime(HandleRef self, float time)
		{
			int steps;
			double period;
			DynamicsWorld.InternalTickDelegate callback;

			lock(Native.Sync)
			{
				NativeObject world = Native.Find(self);
				if(world == null)
					return;

				period = DynamicsWorld_GetSimulationPeriod(self);
				double elapsed = time - SceneGraph.Value(world, "Time", 0f);
				double pending = (elapsed > 0 ? elapsed : 0) + SceneGraph.Value(world, "PendingTime", 0.0);
				steps = period > 0 ? (int)System.Math.Min(System.Math.Floor(pending / period), Int32.MaxValue) : 0;

				world.Bag["Time"] = time;
				world.Bag["PendingTime"] = pending - steps * period;
				steps = System.Math.Min(steps, DynamicsWorld_GetMaxNumberOfIterations(self));
				callback = SceneGraph.Value<DynamicsWorld.InternalTickDelegate>(world, "TickCallback", null);
			}

			for(int step = 0; step < steps; ++step)
			{
				lock(Native.Sync)
				{
					NativeObject world = Native.Find(self);
					if(world == null)
						return;

					Vector3 gravity = SceneGraph.Value(world, "Gravity", Vector3.Zero);
					foreach(object item in Native.ListOf(world, "RigidBody").ToArray())
						Integrate(item as NativeObject, gravity, (float)period);
				}

				if(callback != null)
					callback(self.Handle, (float)period);
			}
		}

		/// <summary>
		/// One step of a dynamic body (semi-implicit Euler): the force, gravity and damping change
		/// the velocity, the velocity moves the body, the angular velocity turns it about its
		/// origin. Forces act for one step. Torques are kept but turn nothing, since the stand-in
		/// knows no inertia of the shapes.
		/// </summary>
		private static void Integrate(NativeObject body, Vector3 gravity, float step)
		{
			if(body == null || body.Deleted || BodyType(body) != (int)global::Engine.Physics.RigidBodyType.Dynamic || !SceneGraph.Value(body, "SimulationEnabled", true))
				return;

			float mass = SceneGraph.Value(body, "Mass", 1f);
			Vector3 acceleration = mass > 0f ? SceneGraph.Value(body, "Force", Vector3.Zero) / mass : Vector3.Zero;
			if(SceneGraph.Value(body, "InfluencedByGravity", true))
				acceleration += gravity;

			Vector3 velocity = Scale(SceneGraph.Value(body, "LinearVelocity", Vector3.Zero) + acceleration * step, SceneGraph.Value(body, "LinearFactor", One));
			velocity *= Damping(SceneGraph.Value(body, "LinearDamping", 0f), step);
			Vector3 angularVelocity = Scale(SceneGraph.Value(body, "AngularVelocity", Vector3.Zero), SceneGraph.Value(body, "AngularFactor", One));
			angularVelocity *= Damping(SceneGraph.Value(body, "AngularDamping", 0f), step);

			AffineTransform transformation = SceneGraph.Local(body);
			transformation.Origin += velocity * step;
			float angle = angularVelocity.Magnitude * step;
			if(angle > 0f)
				transformation.Basis = Matrix3.Concat(transformation.Basis, Matrix3.Rotation(Vector3.Normalize(angularVelocity), angle));

			body.Bag["LinearVelocity"] = velocity;
			body.Bag["AngularVelocity"] = angularVelocity;
			body.Bag["Force"] = Vector3.Zero;
			body.Bag["Torque"] = Vector3.Zero;
			SceneGraph.SetLocal(body, transformation);
			FollowCollider(body);
		}

		private static Vector3 Scale(Vector3 v, Vector3 factor)
		{
			return new Vector3(v.X * factor.X, v.Y * factor.Y, v.Z * factor.Z);
		}

		/// <summary>
		/// The share of a velocity left after a step: a damping of d takes away the share d per
		/// second.
		/// </summary>
		private static float Damping(float damping, float step)
		{
			return (float)System.Math.Pow(System.Math.Max(0.0, 1.0 - damping), step);
		}

		// ------------------------------------------------------------------ rigid bodies

		/// <summary>
		/// A body's type; a body made without one is dynamic.
		/// </summary>
		private static int BodyType(NativeObject body)
		{
			return SceneGraph.Value(body, "RigidBodyType", (int)global::Engine.Physics.RigidBodyType.Dynamic);
		}

		private static IntPtr Body(IntPtr body, int type)
		{
			Native.Set(new HandleRef(null, body), "RigidBodyType", type);
			return body;
		}

		public static IntPtr new_RigidBody__SWIG_2(string name, int type) => Native.New("RigidBody", "Name", name, "RigidBodyType", type);
		public static IntPtr new_RigidBody__SWIG_3(string name, int type, HandleRef shape) => Native.New("RigidBody", "Name", name, "RigidBodyType", type, Native.List("Shape", shape));
		public static IntPtr RigidBody_FromCollider__SWIG_1(HandleRef collider, int type) => Body(Native.Produce("RigidBody", collider), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_0(HandleRef arg0, int type, int shapeType) => Body(Native.Produce("RigidBody", arg0, "ShapeType", shapeType), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_1(HandleRef arg0, int type, int shapeType, float surfaceLayerDepth) => Body(Native.Produce("RigidBody", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_2(HandleRef arg0, int type, int shapeType, float surfaceLayerDepth, ref ConvexDecompositionOptions options) => Body(Native.Produce("RigidBody", arg0, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_3(HandleRef arg0, int flags, int renderMask, int type, int shapeType) => Body(Native.Produce("RigidBody", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_4(HandleRef arg0, int flags, int renderMask, int type, int shapeType, float surfaceLayerDepth) => Body(Native.Produce("RigidBody", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth), type);
		public static IntPtr RigidBody_FromGeometryOf__SWIG_5(HandleRef arg0, int flags, int renderMask, int type, int shapeType, float surfaceLayerDepth, ref ConvexDecompositionOptions options) => Body(Native.Produce("RigidBody", arg0, "Flags", flags, "RenderMask", renderMask, "ShapeType", shapeType, "SurfaceLayerDepth", surfaceLayerDepth, "Options", options), type);
		public static IntPtr RigidBody_CreateBox(string name, int type, ref Vector3 extents) => Body(Native.Produce("RigidBody", default(HandleRef), "Name", name, "Extents", extents), type);
		public static IntPtr RigidBody_CreateSphere(string name, int type, float radius) => Body(Native.Produce("RigidBody", default(HandleRef), "Name", name, "Radius", radius), type);
		public static IntPtr RigidBody_CreateCylinder(string name, int type, float radius, float height) => Body(Native.Produce("RigidBody", default(HandleRef), "Name", name, "Radius", radius, "Height", height), type);
		public static IntPtr RigidBody_CreateCapsule(string name, int type, float radius, float height) => Body(Native.Produce("RigidBody", default(HandleRef), "Name", name, "Radius", radius, "Height", height), type);
		public static IntPtr RigidBody_CreateCone(string name, int type, float radius, float height) => Body(Native.Produce("RigidBody", default(HandleRef), "Name", name, "Radius", radius, "Height", height), type);

		public static int RigidBody_GetRigidBodyType(HandleRef self) => Native.Get(self, "RigidBodyType", (int)global::Engine.Physics.RigidBodyType.Dynamic);
		public static bool RigidBody_IsStatic_(HandleRef self) => RigidBody_GetRigidBodyType(self) == (int)global::Engine.Physics.RigidBodyType.Static;
		public static bool RigidBody_IsKinematic_(HandleRef self) => RigidBody_GetRigidBodyType(self) == (int)global::Engine.Physics.RigidBodyType.Kinematic;
		public static bool RigidBody_IsDynamic_(HandleRef self) => RigidBody_GetRigidBodyType(self) == (int)global::Engine.Physics.RigidBodyType.Dynamic;
		public static bool RigidBody_GetSimulationEnabled(HandleRef self) => Native.Get(self, "SimulationEnabled", true);
		public static bool RigidBody_IsInfluencedByGravity(HandleRef self) => Native.Get(self, "InfluencedByGravity", true);
		public static float RigidBody_GetMass(HandleRef self) => Native.Get(self, "Mass", 1f);
		public static Vector3 RigidBody_GetLinearFactor(HandleRef self) => Native.Get(self, "LinearFactor", One);
		public static Vector3 RigidBody_GetAngularFactor(HandleRef self) => Native.Get(self, "AngularFactor", One);
		public static float RigidBody_GetSpeed(HandleRef self) => RigidBody_GetLinearVelocity(self).Magnitude;

		/// <summary>
		/// The weight: the mass times the gravity of the world the body is in, if gravity acts on it.
		/// </summary>
		public static Vector3 RigidBody_GetGravityForce(HandleRef self)
		{
			return OnCollider(self, o => o.Owner != null && SceneGraph.Value(o, "InfluencedByGravity", true)
				? SceneGraph.Value(o.Owner, "Gravity", Vector3.Zero) * SceneGraph.Value(o, "Mass", 1f)
				: Vector3.Zero, Vector3.Zero);
		}

		/// <summary>
		/// The velocity of a point moving with the body: the linear velocity plus the angular
		/// velocity crossed with the point's offset from the body's origin.
		/// </summary>
		public static Vector3 RigidBody_GetLinearVelocityOf(HandleRef self, ref Vector3 point)
		{
			Vector3 offset = point;
			return OnCollider(self, o => SceneGraph.Value(o, "LinearVelocity", Vector3.Zero)
				+ Vector3.Cross(SceneGraph.Value(o, "AngularVelocity", Vector3.Zero), offset - SceneGraph.Local(o).Origin), Vector3.Zero);
		}

		public static void RigidBody_ApplyForce(HandleRef self, ref Vector3 force)
		{
			Push(self, "Force", force);
		}

		public static void RigidBody_ApplyTorque(HandleRef self, ref Vector3 torque)
		{
			Push(self, "Torque", torque);
		}

		/// <summary>
		/// A force at a point: the force, and the torque of its lever about the body's origin.
		/// </summary>
		public static void RigidBody_ApplyForceAt(HandleRef self, ref Vector3 force, ref Vector3 point)
		{
			Push(self, "Force", force);
			Push(self, "Torque", Vector3.Cross(point - Collider_GetPosition(self), force));
		}

		public static void RigidBody_ClearForces(HandleRef self)
		{
			Native.SetMany(self, "Force", Vector3.Zero, "Torque", Vector3.Zero);
		}

		/// <summary>
		/// An impulse changes the velocity at once by impulse / mass.
		/// </summary>
		public static void RigidBody_ApplyLinearImpulse(HandleRef self, ref Vector3 force)
		{
			float mass = RigidBody_GetMass(self);
			if(mass > 0f)
				Push(self, "LinearVelocity", Scale(force / mass, RigidBody_GetLinearFactor(self)));
		}

		/// <summary>
		/// The linear part of an impulse at a point; its turning part needs the inertia the
		/// stand-in does not know.
		/// </summary>
		public static void RigidBody_ApplyImpulseAt(HandleRef self, ref Vector3 force, ref Vector3 point)
		{
			RigidBody_ApplyLinearImpulse(self, ref force);
		}

		/// <summary>
		/// Adds a vector to a vector property.
		/// </summary>
		private static void Push(HandleRef self, string key, Vector3 amount)
		{
			lock(Native.Sync)
				Native.Set(self, key, Native.Get(self, key, Vector3.Zero) + amount);
		}
	}
}
