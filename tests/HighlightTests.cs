using System.Reflection;
using Assets.HighlightDanger;
using Assets.HighlightDanger.Code;
using Assets.PostProcessingAssets;
using Assets.Scripts.Statistics;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class HighlightTests : SceneTest
    {
        private static readonly Mesh floor = new Mesh { name = "Floor", vertices = new[] { Vector3.zero, Vector3.one }, triangles = new[] { 0, 1, 0 } };

        [Fact]
        public void InstantiateHighlightDangerGivesAnInactiveSizedTintedCopyUnderTheParent()
        {
            var tile = Tile(floor);
            var colour = tile.AddComponent<DangerHighlightEffectColor>();
            colour.HighlightColor = new Color(1, 0, 0, 1);

            var copy = Prototype().InstantiateHighlightDanger(tile.transform, colour);

            Assert.False(copy.activeSelf);
            Assert.Same(tile.transform, copy.transform.parent);
            Assert.Equal(Vector3.zero, copy.transform.localPosition);
            Assert.Equal(Quaternion.identity, copy.transform.localRotation);
            Assert.Equal(Vector3.one, copy.transform.localScale);
            Assert.Equal(1.5f, copy.GetComponent<ParticleSystem>().main.startSizeMultiplier);
            Assert.Equal(colour.HighlightColor, copy.GetComponent<ParticleSystem>().main.startColor);
            Assert.Same(copy, tile.GetComponent<HighlightDangerSaver>().FindOnlyChild());
            Assert.Null(((GameObject)null).InstantiateHighlightDanger(tile.transform, colour));
        }

        private DangerHighlight HighlightOn(GameObject parent, Mesh shapeMesh = null)
        {
            var highlight = Prototype().GetComponent<DangerHighlight>();
            var shape = highlight.GetComponent<ParticleSystem>().shape;
            shape.mesh = shapeMesh;
            highlight.transform.parent = parent.transform;
            highlight.Initialize();
            return highlight;
        }

        private static Mesh EmitterOf(DangerHighlight highlight)
        {
            return highlight.GetComponent<ParticleSystem>().shape.mesh;
        }

        [Fact]
        public void InitializeKeepsTheShapesMeshOrCopiesAReadableOne()
        {
            var own = new Mesh();

            var copied = EmitterOf(HighlightOn(Tile(floor)));

            Assert.Same(own, EmitterOf(HighlightOn(Tile(floor), own)));
            Assert.NotSame(floor, copied);
            Assert.Equal(floor.vertices, copied.vertices);
        }

        [Fact]
        public void InitializeLoadsANonReadableMeshByItsAssetNameOrFails()
        {
            var found = HighlightOn(Tile(new Mesh { name = "Rock", isReadable = false }));
            var missing = HighlightOn(Tile(new Mesh { name = "Lava", isReadable = false }));

            Assert.Same(Resources.Load<Mesh>("Meshes/Rock"), EmitterOf(found));
            Assert.False(missing.wasInitializedFine);
        }

        [Fact]
        public void InitializePicksASpriteMeshByTheSpriteNameOrFails()
        {
            var spike = Make("Spike");
            spike.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Spike" };
            var saw = Make("Saw");
            saw.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Saw" };

            Assert.Same(Resources.Load<Mesh>("highlightMeshes/Spike"), EmitterOf(HighlightOn(spike)));
            Assert.False(HighlightOn(saw).wasInitializedFine);
        }

        [Fact]
        public void SaverShowsTheHighlightWhileVisibleUnlessItFailed()
        {
            var tile = Tile(floor);
            var copy = Prototype().InstantiateHighlightDanger(tile.transform, null);

            tile.SendMessage("OnBecameVisible");
            Assert.True(copy.activeSelf);
            tile.SendMessage("OnBecameInvisible");
            Assert.False(copy.activeSelf);

            copy.GetComponent<DangerHighlight>().wasInitializedFine = false;
            tile.SendMessage("OnBecameVisible");
            Assert.False(copy.activeSelf);
            Assert.Null(Make("Empty").AddComponent<HighlightDangerSaver>().FindOnlyChild());
        }

        [Fact]
        public void AwakeWithAPrefabHighlightsEachDangerAndInitializesEachActiveInGameInit()
        {
            var tile = Tile(floor, "DANGER");
            tile.AddComponent<DangerHighlightEffectColor>().HighlightColor = new Color(0, 1, 0, 1);
            var lamp = Make("Lamp", "InGameInit").AddComponent<EnableLensFlare>().GetComponent<Light>();
            var off = Make("Off", "InGameInit").AddComponent<EnableLensFlare>().GetComponent<Light>();
            lamp.enabled = off.enabled = false;
            off.gameObject.SetActive(false);
            var init = Make("Init").AddComponent<InitHighlight_TEST>();

            init.gameObject.SendMessage("Awake");
            Assert.Null(tile.GetComponent<HighlightDangerSaver>());

            typeof(InitHighlight_TEST).GetField("highlightPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(init, Prototype());
            init.gameObject.SendMessage("Awake");
            var copy = tile.GetComponent<HighlightDangerSaver>().FindOnlyChild();
            Assert.Equal(new Color(0, 1, 0, 1), copy.GetComponent<ParticleSystem>().main.startColor);
            Assert.True(lamp.enabled);
            Assert.False(off.enabled);
        }

        [Fact]
        public void InitHighlightFitsTheEmitterOnlyWhileHighlightsAreOn()
        {
            var bank = new DataBank();
            bank.Stats.GamePlaySettings.highlights = false;
            var off = Prototype().AddComponent<InitHighlight>();
            off.transform.parent = Tile(floor).transform;
            var wrapped = Prototype().AddComponent<InitHighlightWrapper>();
            wrapped.gameObject.AddComponent<InitHighlight>();
            wrapped.transform.parent = Tile(floor).transform;

            off.INITIALIZE(bank);
            wrapped.InitializeHighlightWrapper();

            Assert.Null(off.GetComponent<ParticleSystem>().shape.mesh);
            Assert.NotNull(wrapped.GetComponent<ParticleSystem>().shape.mesh);
        }
    }
}
