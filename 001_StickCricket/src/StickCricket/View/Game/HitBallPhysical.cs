/*
 * Wraps the batted ball's Unity object so the gameplay logic can drive it and hear about its
 * impacts. Once the base class has created the prefab, PostInstantiate builds the layout and a
 * rigidbody wrapper, then subscribes to the collision listener. Trigger and collision callbacks
 * are turned into three events by checking the other collider's tag. ResetBall hides the ball and
 * clears its pose and motion, while StopBallMovement clears only its motion.
 */
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Game
{
    class HitBallPhysical : GamePhysicsPhysical, Logic.Game.Batting.ICricketGameplayHitBall
    {
        public event System.Action BallHitGround;
        public event System.Action BallHitBoundary;
        public event System.Action BallHitTarget;
        public HitBallObjLayout layout;
        private PhysicsObject _physicsObject;
        protected override object PrefabKey => Generated._Assets._Game.Batter.HitBallObj;
        protected override bool ListenForCollisions => true;

        public HitBallPhysical(Scope scope) : base(scope, nameof(GamePhysicsPhysical))
        {
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            // layout and _physicsObject stay null until this runs, so the PhysicsObject property
            // returns null before instantiation.
            layout = new HitBallObjLayout(GameObject);
            _physicsObject = new PhysicsObject(layout._hitballobjRigidbody);

            CollisionListener.TriggerEntered += onTriggerEntered;
            CollisionListener.CollisionEntered += onColliderEntered;
        }

        protected override PhysicsObject PhysicsObject => _physicsObject;

        private void onTriggerEntered(Collider col)
        {
            // Boundary is tested first, so a collider tagged "Boundary Collider" never raises
            // BallHitTarget.
            if (col.CompareTag("Boundary Collider"))
                BallHitBoundary?.Invoke();
            else if (col.CompareTag("Target Trigger"))
                BallHitTarget?.Invoke();
        }

        private void onColliderEntered(Collision col)
        {
            if (col.collider.CompareTag("Ground Collider"))
                BallHitGround?.Invoke();
        }

        public void ResetBall()
        {
            GameObject.SetActive(false);
            // Pose is reset in local space, putting the ball back at its parent's origin.
            Transform.localPosition = Vector3.zero;
            Transform.localEulerAngles = Vector3.zero;
            layout._hitballobjRigidbody.velocity = Vector3.zero;
            layout._hitballobjRigidbody.angularVelocity = Vector3.zero;
        }

        public void StopBallMovement()
        {
            // Unlike ResetBall, the ball stays active and keeps its position.
            layout._hitballobjRigidbody.velocity = Vector3.zero;
            layout._hitballobjRigidbody.angularVelocity = Vector3.zero;
        }

        public void UpdateTrailGradient(Gradient trailGradient)
        {
            layout._cricketballTrailrenderer.colorGradient = trailGradient;
        }
    }

    public class PhysicsObject : Logic.View.IPhysics
    {
        private readonly Rigidbody Rigidbody;

        public PhysicsObject(Rigidbody rigidbody)
        {
            Rigidbody = rigidbody;
        }

        public Vector3 Velocity => Rigidbody.velocity;

        /// <summary>
        /// The default ForceMode.Force applies a continuous force scaled by mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            Rigidbody.AddForce(force, mode);
        }
    }
}
