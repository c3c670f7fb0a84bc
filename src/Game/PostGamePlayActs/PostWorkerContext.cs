/*
 * Prepares and launches the post-play worker for a power-up object. Assigning PowerUpObject resets
 * the tracked points and asks the helper for the matching worker and play act unit. Assigning
 * Direction checks that the power-up sits on the grid. Start builds a point list from the
 * power-up's cell and at most one neighbouring cell along Direction, then passes it to the
 * worker's IndependentStart. PowerUpObject must be assigned before Direction or Start, since both
 * read its coordinates.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.PostGamePlayActs {
  public class PostWorkerContext {
    private readonly IGamePlayHelper<PuzzleGameObject> _helper;
    private BaseWorker _activeWorker;
    private PuzzleGameObject _powerUpObject;
    private readonly GridDimension _dimension;
    private Vector _direction = Vector.Default;
    private List<Point> _pseudoTrackPoints;
    private GamePlayActUnit _playActUnit;

    public PostWorkerContext(IGamePlayHelper<PuzzleGameObject> helper) {
      _helper = helper;
      _dimension = _helper.Dimension;
      _pseudoTrackPoints = new List<Point>();
    }

    public BaseWorker ActiveWorker {
      get { return _activeWorker; }
    }

    public List<Point> PseudoTrackPoints {
      get { return _pseudoTrackPoints; }
    }

    public GamePlayActUnit PlayActUnit {
      get { return _playActUnit; }
    }

    public PuzzleGameObject PowerUpObject {
      get { return _powerUpObject; }
      set {
        _powerUpObject = value;
        _pseudoTrackPoints.Clear();
        GamePlayActUnit unit;
        // The worker is chosen by the power-up's object type, and the helper returns the play act
        // unit through the out parameter.
        _activeWorker = _helper.GetPostWorker(_powerUpObject.ObjectType, out unit);
        _playActUnit = unit;
      }
    }

    public Point PowerUpPoint {
      get { return _powerUpObject.Coordinates; }
    }

    public Vector Direction {
      get { return _direction; }
      set {
        // The value is stored before validation, so it stays set even when ValidatePoint throws.
        _direction = value;
        ValidatePoint();
      }
    }

    private void ValidatePoint() {
      if (PowerUpPoint == Point.OutOfGrid(_dimension)) {
        throw new UnityException(
          ErrorMessages.ErrorNoCorrectPointForPostCommands);
      }
    }

    private void SetPseudoTrackPoints () {
      _pseudoTrackPoints.Clear();
      var cursorPoint = _powerUpObject.Coordinates;
      // The power-up's own cell is always the first entry. For example, a power-up at (2,3) with
      // direction (1,0) gives the candidate neighbour (3,3).
      _pseudoTrackPoints.Add(_powerUpObject.Coordinates);
      var newPoint = new Point(cursorPoint.X + _direction.X, cursorPoint.Y + _direction.Y);
      var pointInside = Helper.CheckPointInsideGrid(newPoint, _dimension.DimX, _dimension.DimY);
      if (!pointInside) {
        return;
      }

      var gameObject = _helper.GetGameObjectByPoint(newPoint);
      // A neighbour in the obstacle group is left out, so the list then holds only the power-up
      // cell.
      if (gameObject.ObjectGroup != ObjectGroupEnum.Obstacle) {
        _pseudoTrackPoints.Add(gameObject.Coordinates);
      }
    }

    public void Start() {
      Debug.Log("START POST WORKER CONTEXT");
      if (_activeWorker == null) {
        throw new UnityException(
          ErrorMessages.ErrorNoActiveWorkerForPostCommand);
      }

      SetPseudoTrackPoints();
      if (_pseudoTrackPoints.Count == 0) {
        throw new UnityException(
          ErrorMessages.ErrorNoPseudoTrackedObjects);
      }

      _activeWorker.IndependentStart(_pseudoTrackPoints);
    }
  }
}
