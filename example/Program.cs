// The start: plays the engine's part for one small scene through the stand-in's host hooks.
// It makes the scene, delivers Awake and Start as a scene load does, runs a few frames, and
// prints what each part did. The art is blank placeholders.
using System.Collections.Generic;
using System.Reflection;
using Assets.Checkpoints;
using Assets.HighlightDanger;
using Assets.HighlightDanger.Code;
using Assets.PostProcessingAssets;
using UnityEngine;

var scene = new List<GameObject>();
GameObject Make(string name, string tag = "Untagged")
{
    var g = new GameObject(name) { tag = tag };
    scene.Add(g);
    return g;
}
void SendToAll(string message)
{
    scene.ForEach(g => g.SendMessage(message));
}

var camera = Make("Main Camera", "MainCamera");
camera.transform.position = new Vector3(3, 2, -10);
var player = Make("Player", "Player").AddComponent<Collider2D>();

var tile = Make("Spikes", "DANGER");
tile.AddComponent<Renderer>().bounds = new Bounds { size = new Vector3(2, 1, 0) };
tile.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Spikes", vertices = new[] { Vector3.zero, new Vector3(2, 0, 0), new Vector3(1, 1, 0) }, triangles = new[] { 0, 1, 2 } };
tile.AddComponent<DangerHighlightEffectColor>().HighlightColor = new Color(1, 0, 0, 1);

Make("Lamp", "InGameInit").AddComponent<EnableLensFlare>();
var torch = Make("Torch", "InGameInit");
torch.AddComponent<Light>();
torch.AddComponent<InitLightFlicker>();
var sky = Make("Sky", "InGameInit");
var lightning = sky.AddComponent<Lightning>();
lightning.chanceOfLightning = 100;
lightning.lengthOfLightning = 0.1f;
lightning.lightPower = 8;
sky.AddComponent<InitializeLightning>();
var flareLight = Make("Flare light").AddComponent<Light>();
var flare = flareLight.gameObject.AddComponent<LensFlare>();
var flareTrigger = Make("Flare trigger", "InGameInit").AddComponent<InitLensFlare>().GetComponent<LensFlareTrigger>();
flareTrigger._light = flareLight;
flareTrigger.chanceOfFlare = 100;
flareTrigger.lengthOfFlare = 0.5f;
flareTrigger.lightPower = 2;

var checkpoint = Make("Checkpoint").AddComponent<LevelCheckpoint>();
checkpoint.isUnlocked = true;
checkpoint.UPDATE_CHECKPOINT += unlocked => Debug.Log("Checkpoint: reached, unlocked " + unlocked);

var wheel = Make("Wheel").AddComponent<ExampleWheelController>();
wheel.gameObject.AddComponent<Rigidbody>();
wheel.acceleration = 10;
wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
wheel.motionVectorRenderer.material = new Material(new Shader { name = "Wheel" });

var prefab = Make("Highlight", "DangerIndicator");
prefab.AddComponent<DangerHighlight>();
var prefabMain = prefab.GetComponent<ParticleSystem>().main;
prefabMain.startSizeMultiplier = 0.5f;
var init = Make("Init").AddComponent<InitHighlight_TEST>();
typeof(InitHighlight_TEST).GetField("highlightPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(init, prefab);

SendToAll("Awake");
SendToAll("Start");
tile.SendMessage("OnBecameVisible");
var highlight = tile.GetComponent<HighlightDangerSaver>().FindOnlyChild();
var particles = highlight.GetComponent<ParticleSystem>();
var tint = particles.main.startColor;
Debug.Log($"Highlight: size {particles.main.startSizeMultiplier}, tint ({tint.r}, {tint.g}, {tint.b}), mesh {particles.shape.mesh.name}, shown {highlight.activeSelf}");

Input.held.Add(KeyCode.UpArrow);
checkpoint.gameObject.SendMessage("OnTriggerEnter2D", player);
flareTrigger.gameObject.SendMessage("OnTriggerEnter2D", player);
Debug.Log($"Flare: lit {flareLight.gameObject.activeSelf} at intensity {flareLight.intensity}");
for (var frame = 0; frame < 6; frame++)
{
    Time.Advance(0.25f);
    SendToAll("Update");
    SendToAll("LateUpdate");
}

var sound = sky.GetComponent<AudioSource>();
var strike = sky.GetComponent<Light>();
Debug.Log($"Flicker: intensity {torch.GetComponent<Light>().intensity:0.00}");
Debug.Log($"Lightning: intensity {strike.intensity} at ({strike.transform.position.x}, {strike.transform.position.y}), thunder playing {sound.isPlaying} at volume {sound.volume}");
Debug.Log($"Flare: brightness {flare.brightness} after {Time.time} s");
Debug.Log($"Wheel: motion amount {wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount"))}");
