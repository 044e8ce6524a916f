using System;
using System.IO;
using Assets.Checkpoints;
using Assets.Scripts;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CheckpointAndWheelTests : SceneTest
    {
        [Fact]
        public void PlayerEntryFiresTheCheckpointOnce()
        {
            var checkpoint = Make("Checkpoint").AddComponent<LevelCheckpoint>();
            checkpoint.isUnlocked = true;
            var fired = 0;
            checkpoint.UPDATE_CHECKPOINT += unlocked => fired += unlocked ? 1 : 100;
            var player = Collider("Player");

            checkpoint.gameObject.SendMessage("OnTriggerEnter2D", player);
            checkpoint.gameObject.SendMessage("OnTriggerEnter2D", player);

            Assert.Equal(1, fired);
        }

        [Fact]
        public void CheckpointFiresNothingForAnotherTagOrWithoutSubscribers()
        {
            var quiet = Make("Quiet").AddComponent<LevelCheckpoint>();
            var watched = Make("Watched").AddComponent<LevelCheckpoint>();
            watched.UPDATE_CHECKPOINT += unlocked => Assert.Fail("fired");

            quiet.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player"));
            watched.gameObject.SendMessage("OnTriggerEnter2D", Collider("Crate"));

            Assert.True(quiet.isEnabled);
            Assert.True(watched.isEnabled);
        }

        [Fact]
        public void HeldKeysTurnTheWheelAndSetItsClampedMotionAmount()
        {
            var wheel = Make("Wheel").AddComponent<ExampleWheelController>();
            var body = wheel.gameObject.AddComponent<Rigidbody>();
            wheel.acceleration = 160;
            var material = new Material(null);
            wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
            wheel.motionVectorRenderer.material = material;
            var id = Shader.PropertyToID("_MotionAmount");
            wheel.gameObject.SendMessage("Start");

            Input.held.Add(KeyCode.UpArrow);
            Time.Advance(0.0625f);
            wheel.gameObject.SendMessage("Update");
            Assert.Equal(0.1f, material.GetFloat(id), 5);
            Time.Advance(1);
            wheel.gameObject.SendMessage("Update");
            Assert.Equal(-100, body.angularVelocity.x, 3);
            Assert.Equal(0.25f, material.GetFloat(id));

            Input.held.Clear();
            Input.held.Add(KeyCode.DownArrow);
            wheel.gameObject.SendMessage("Update");
            Assert.Equal(-0.25f, material.GetFloat(id));
        }

        [Fact]
        public void WrongNumbersExceptionLogsItsMessage()
        {
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            new WrongNumbersException("3 is not 4");
            Console.SetOut(output);

            Assert.Contains("3 is not 4", log.ToString());
        }
    }
}
