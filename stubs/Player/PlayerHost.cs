/*
 * Stand-in for Unity's player: it loads scenes from its scene table, runs frames, and carries out the
 * commands a user types (click, drag, key, wheel, frames, wait, show, quit).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using Assets.Scripts.Animation.BackGround;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Navigation.Scenes.Game;
using Assets.Scripts.Navigation.Scenes.Main;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Player
{
    public class PlayerHost
    {
        public const string FirstScene = "Main";

        /// <summary>Each scene's name and the class that starts it.</summary>
        private static readonly Dictionary<string, Type> Scenes = new Dictionary<string, Type>
        {
            { FirstScene, typeof(AppDelegate) },
            { MapNavigationArgs.MapSceneName, typeof(MapScene) },
            { GameNavigationArgs.GameSceneName, typeof(GameScene) },
            { MapOldScene.MapOldSceneName, typeof(MapOldScene) },
        };

        /// <summary>Where the battle background's first relief was before the last frame ran.</summary>
        private float? _reliefXBeforeLastFrame;

        public PlayerHost(string dataFolder, string resourcesFolder)
        {
            Engine.Reset();
            Application.persistentDataPath = Path.GetFullPath(dataFolder);
            Resources.RootPath = resourcesFolder;
            PlayerPrefs.Reload();
            Engine.SceneLoader = LoadScene;
        }

        public bool IsQuit
        {
            get { return Application.IsQuitRequested; }
        }

        /// <summary>Loads the first scene and runs frames until it has handed on to the next.</summary>
        public void Start()
        {
            LoadScene(FirstScene);
            Frames(3);
        }

        private static void LoadScene(string name)
        {
            Type sceneClass;
            if (!Scenes.TryGetValue(name, out sceneClass))
            {
                Debug.LogError("Scene '" + name + "' is not in the player's scene table");
                return;
            }
            new GameObject(name).AddComponent(sceneClass);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count && !IsQuit; i++)
            {
                _reliefXBeforeLastFrame = FirstReliefX();
                Engine.Frame();
            }
        }

        private static float? FirstReliefX()
        {
            var scroller = UnityEngine.Object.FindObjectOfType<BackGroundScroller>();
            var relief = scroller == null ? null : scroller.GetComponentInChildren<BaseReliefObject>();
            return relief == null ? (float?)null : relief.transform.position.x;
        }

        /// <summary>Carries out one command line; returns what it prints.</summary>
        public string Execute(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return string.Empty;
            var argument = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "show":
                    return Show();
                case "frames":
                    Frames(int.Parse(argument, CultureInfo.InvariantCulture));
                    return string.Empty;
                case "wait":
                    Frames((int)Math.Ceiling(float.Parse(argument, CultureInfo.InvariantCulture) / Time.FrameSeconds));
                    return string.Empty;
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                    Frames(1);
                    return string.Empty;
                case "wheel":
                    Input.SetAxis("Mouse ScrollWheel", float.Parse(argument, CultureInfo.InvariantCulture));
                    Frames(1);
                    return string.Empty;
                case "click":
                    return Click(argument);
                case "drag":
                    return Drag(argument);
                case "quit":
                    Application.Quit();
                    return string.Empty;
                default:
                    return "unknown command: " + parts[0] + Environment.NewLine;
            }
        }

        private string Click(string name)
        {
            var target = Engine.ActiveObjects.FirstOrDefault(g => PathOf(g).EndsWith("/" + name));
            if (target == null) return "no active object named " + name + Environment.NewLine;
            var collider = target.GetComponent<Collider>();
            if (collider != null && !collider.enabled) return name + " does not take clicks now" + Environment.NewLine;
            target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            Frames(1);
            return string.Empty;
        }

        /// <summary>
        /// Presses the mouse on the first board cell ("X,Y"), moves it through the others a frame each,
        /// and releases it on the last. With no board, the points are screen pixels.
        /// </summary>
        private string Drag(string argument)
        {
            Func<string, Vector3> toScreen = ScreenPointOfCell;
            if (!GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.IsInstasntiated) toScreen = ScreenPoint;
            var points = argument.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(toScreen).ToList();
            if (points.Count == 0) return "drag needs points X,Y" + Environment.NewLine;
            foreach (var point in points)
            {
                Input.SetMouse(point, true);
                Frames(1);
            }
            Input.SetMouse(points[points.Count - 1], false);
            Frames(1);
            return string.Empty;
        }

        private static Vector3 ScreenPoint(string pixels)
        {
            var xy = pixels.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xy[0], xy[1], 0f);
        }

        /// <summary>Where the main camera shows the centre of a board cell, placed as the pieces place themselves.</summary>
        private static Vector3 ScreenPointOfCell(string cell)
        {
            var xy = cell.Split(',').Select(n => int.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            var area = ObjectsStorage<PuzzleGameObject>.Instance.Area;
            var world = new Vector3((xy[0] + area.StartPositionX) * 0.99f + 0.044f, (xy[1] + area.StartPositionY) * 0.99f + 0.4f, -2f);
            var camera = Camera.main;
            var local = camera.transform.InverseTransformPoint(world);
            var pixelsPerUnit = camera.pixelHeight / (2f * camera.orthographicSize);
            return new Vector3(local.x * pixelsPerUnit + camera.pixelWidth / 2f, local.y * pixelsPerUnit + camera.pixelHeight / 2f, 0f);
        }

        private static string PathOf(GameObject gameObject)
        {
            var path = string.Empty;
            for (var t = gameObject.transform; t != null; t = t.parent) path = "/" + t.name + path;
            return path;
        }

        /// <summary>
        /// The rendering stand-in: the scene, its root objects, each open UI element with its labels'
        /// texts and the buttons that take clicks, the map's levels, the board (each cell's piece type and
        /// colour, and a special piece's state, top row first) with what the specials have counted, the hero's
        /// and enemy's health with what they do, and whether the battle's background scrolls.
        /// </summary>
        public string Show()
        {
            var text = new StringBuilder();
            text.AppendLine("Scene: " + Application.loadedLevelName);
            text.AppendLine("Objects: " + string.Join(", ", Engine.ActiveObjects.Where(g => g.transform.parent == null).Select(g => g.name)));
            foreach (var element in Engine.ActiveObjects.Select(g => g.GetComponent<EQUIElement>()).Where(e => e != null))
            {
                var labels = element.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy)
                    .Select(l => l.name + " \"" + l.text + "\"");
                var buttons = element.GetComponentsInChildren<UIButton>()
                    .Where(b => b.gameObject.activeInHierarchy && b.GetComponent<Collider>() != null && b.GetComponent<Collider>().enabled)
                    .Select(b => b.name);
                text.AppendLine("UI " + element.GetType().Name + ": " + string.Join(", ", labels) + "; buttons: " + string.Join(", ", buttons));
            }
            var levels = Engine.ActiveObjects.Select(g => g.GetComponent<LevelButton>()).Where(b => b != null).OrderBy(b => b.LevelNumber.LevelIndex).ToList();
            if (levels.Count > 0)
            {
                var open = levels.Where(b => b.IsOpened).Select(b => b.LevelNumber.RealNumber + "(" + b.Stars + " stars)");
                text.AppendLine("Levels open: " + string.Join(", ", open) + "; " + levels.Count(b => !b.IsOpened) + " locked");
            }
            ShowMapCamera(text);
            if (GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.IsInstasntiated)
            {
                ShowBoard(text);
                var storage = ObjectsStorage<PuzzleGameObject>.Instance;
                foreach (var player in storage.GetMainRoleObjects().Concat(storage.GetEnemyRoleObjects()))
                {
                    text.AppendLine((Helper.IsMainRoleType(player.PlayerRole) ? "Hero " : "Enemy ") + player.PlayerRole + ": health " + player.CurrentHealth + "/" + player.BaseHealth + StateOf(player));
                }
                ShowBackground(text);
            }
            return text.ToString();
        }

        /// <summary>What the map's camera sees on the map's plane (its touch area's near face): the centre, the width and height.</summary>
        private static void ShowMapCamera(StringBuilder text)
        {
            var map = UnityEngine.Object.FindObjectOfType<UIMapScrollAndZoom>();
            if (map == null) return;
            var camera = map.camera;
            var z = map.MapTouchArea.collider.bounds.min.z;
            Func<float, float, Vector3> onMap = (x, y) =>
            {
                var ray = camera.ScreenPointToRay(new Vector3(x, y));
                return ray.origin + ray.direction * ((z - ray.origin.z) / ray.direction.z);
            };
            var centre = onMap(camera.pixelWidth / 2f, camera.pixelHeight / 2f);
            var size = onMap(camera.pixelWidth, camera.pixelHeight) - onMap(0, 0);
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Map camera: centre {0:0.##},{1:0.##}, sees {2:0.##}x{3:0.##}", centre.x, centre.y, size.x, size.y));
        }

        /// <summary>What a person in the battle does now, from its animator's flags (", walking"), or nothing.</summary>
        private static string StateOf(ActionAreaGameObject player)
        {
            var states = new[]
            {
                Tuple.Create("walking", player.IsWalking), Tuple.Create("attacking", player.IsAttack || player.IsSuperAttack),
                Tuple.Create("hit", player.IsDamage || player.IsSuperDamage), Tuple.Create("winning", player.IsVictory),
                Tuple.Create("dying", player.IsDestruction),
            };
            return string.Concat(states.Where(s => s.Item2).Select(s => ", " + s.Item1));
        }

        /// <summary>The battle's background: its location and whether its reliefs moved in the last frame.</summary>
        private void ShowBackground(StringBuilder text)
        {
            var scroller = UnityEngine.Object.FindObjectOfType<BackGroundScroller>();
            if (scroller == null) return;
            var x = FirstReliefX();
            text.AppendLine("Background " + scroller.LocationType + ": " + (x != null && x != _reliefXBeforeLastFrame ? "scrolling" : "still"));
        }

        /// <summary>A piece type's own name: the first member declared with its value, not one of its later aliases.</summary>
        private static string NameOf(ObjectTypeEnum type)
        {
            return typeof(ObjectTypeEnum).GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(f => (ObjectTypeEnum)f.GetValue(null) == type).Name;
        }

        /// <summary>The board's pieces by cell (type, and colour where the type does not name it); "." is an empty cell.</summary>
        private static void ShowBoard(StringBuilder text)
        {
            var dimension = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Dimension;
            var cells = new string[dimension.DimX, dimension.DimY];
            foreach (var piece in ObjectsStorage<PuzzleGameObject>.Instance)
            {
                var at = piece.Coordinates;
                if (piece.ObjectGroup == ObjectGroupEnum.Flash || piece.ObjectGroup == ObjectGroupEnum.FlashSystem
                    || piece.ObjectGroup == ObjectGroupEnum.AddedComponent || piece.ObjectType == ObjectTypeEnum.ScoreText || piece.ObjectType == ObjectTypeEnum.LabelText
                    || at.X < 0 || at.Y < 0 || at.X >= dimension.DimX || at.Y >= dimension.DimY || cells[at.X, at.Y] != null) continue;
                var name = NameOf(piece.ObjectType);
                var color = piece.Color;
                cells[at.X, at.Y] = (color == ColorEnum.Undefined || name.EndsWith(color.ToString()) ? name : name + "/" + color) + SpecialStateOf(piece);
            }
            var width = cells.Cast<string>().Max(c => c == null ? 1 : c.Length);
            text.AppendLine("Board " + dimension.DimX + "x" + dimension.DimY + " (row y: cells x=0..):");
            for (int y = dimension.DimY - 1; y >= 0; y--)
            {
                var row = Enumerable.Range(0, dimension.DimX).Select(x => (cells[x, y] ?? ".").PadRight(width));
                text.AppendLine("  " + y + ": " + string.Join(" ", row).TrimEnd());
            }
            ShowSpecialsDone(text);
        }

        /// <summary>
        /// The state a special piece is in, in brackets: the kicks a digging, a three-part obstacle, a slime or a
        /// prison took, an iced villager's ice, the keys a runic door holds of those it needs, what fell into a
        /// pocket, the sides of a bordered obstacle that show a border (Left, Top, Right, Bottom); nothing for
        /// other pieces.
        /// </summary>
        private static string SpecialStateOf(PuzzleGameObject piece)
        {
            switch (piece.ObjectType)
            {
                case ObjectTypeEnum.ObstacleDigging:
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                case ObjectTypeEnum.ObstacleSlime:
                case ObjectTypeEnum.ObstacleSlimeClassic:
                case ObjectTypeEnum.Prison:
                    return "[kicks:" + piece.KickCounter + "]";
                case ObjectTypeEnum.HumanoidIced:
                    return "[ice:" + piece.StateTexturing + "]";
                case ObjectTypeEnum.RunicDoor:
                    return "[keys:" + piece.KickCounter + "/" + piece.Configuration.Keyable.MaxKeys + "]";
                case ObjectTypeEnum.ObstaclePocket:
                    return "[filled:" + piece.KickCounter + "]";
                case ObjectTypeEnum.ObstacleSpaceBordered:
                    var border = piece.Border;
                    return "[border:" + (border.Left ? "L" : "") + (border.Top ? "T" : "") + (border.Right ? "R" : "") + (border.Bottom ? "B" : "") + "]";
                default:
                    return string.Empty;
            }
        }

        /// <summary>What the level's specials have counted so far (supplies collected, villagers freed...), if any.</summary>
        private static void ShowSpecialsDone(StringBuilder text)
        {
            var scorer = CellSuperVisor.Instance == null ? null : CellSuperVisor.Instance.Scorer;
            if (scorer == null) return;
            var counts = new[]
            {
                Tuple.Create("supplies collected", scorer.Aggregator.CollectMatch),
                Tuple.Create("iced villagers freed", scorer.Aggregator.IcedHumanoids),
                Tuple.Create("prisons broken", scorer.Aggregator.Prisons),
                Tuple.Create("three-part obstacles broken", scorer.Aggregator.ThreePartsBreakables),
                Tuple.Create("rows dug", scorer.Aggregator.Diggings),
            }.Where(c => c.Item2 > 0).Select(c => c.Item1 + " " + c.Item2).ToList();
            if (counts.Count > 0) text.AppendLine("Specials done: " + string.Join(", ", counts));
        }
    }
}
