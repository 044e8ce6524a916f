/*
 * Gives each test a list of the GameObjects it made, and destroys them in Dispose along with any
 * held input. The static constructor registers meshes in Resources once per process. Test
 * parallelization is off because Resources, Input.held and the clock are shared by all tests.
 */
using System;
using System.Collections.Generic;
using Assets.HighlightDanger.Code;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Plays the engine for one test and destroys what it made. DangerHighlight caches Resources
    /// for the process, so they are all put in place here.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        private readonly List<GameObject> made = new List<GameObject>();

        static SceneTest()
        {
            Resources.Add("Meshes/Rock", new Mesh { name = "Rock" });
            Resources.Add("highlightMeshes/Spike", new Mesh { name = "Spike" });
        }

        protected GameObject Make(string name, string tag = "Untagged")
        {
            // Every object made is recorded, so Dispose can destroy it.
            var g = new GameObject(name) { tag = tag };
            made.Add(g);
            return g;
        }

        protected GameObject Prototype()
        {
            var prototype = Make("Highlight", "DangerIndicator");
            var main = prototype.AddComponent<DangerHighlight>().GetComponent<ParticleSystem>().main;
            main.startSizeMultiplier = 0.5f;
            return prototype;
        }

        protected GameObject Tile(Mesh mesh, string tag = "Untagged")
        {
            var tile = Make("Tile", tag);
            // Tiles get fixed 2 by 4 bounds, giving tests known sizes to work from.
            tile.AddComponent<Renderer>().bounds = new Bounds { size = new Vector3(2, 4, 0) };
            tile.AddComponent<MeshFilter>().sharedMesh = mesh;
            return tile;
        }

        protected Collider2D Collider(string tag)
        {
            // The object is both named and tagged with the tag, so a collider made with "Player"
            // carries the Player tag.
            return Make(tag, tag).AddComponent<Collider2D>();
        }

        public void Dispose()
        {
            made.ForEach(UnityEngine.Object.Destroy);
            // Held input is cleared so keys held in one test don't leak into the next.
            Input.held.Clear();
        }
    }
}
