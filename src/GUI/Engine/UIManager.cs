/*
 * Keeps a lazily created singleton stack of active interface elements, where list order is display
 * order and the last entry is the topmost. Creating an element loads its prefab by type, shifts
 * all its widget depths above the current top element, and places one shared dim sprite between
 * the two. Popups also disable input and focus on the element beneath them. RemovePopup reverses
 * that for the popup's parent. Once SubscribeOnGamePlayManagerEvents has been called, level
 * results arrive as gameplay manager events and open win, lose or out-of-constraint popups;
 * DestroyInstance unsubscribes and resets the singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Configuration.UnitAbilities;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.GUI.RootElements.Base;
using UnityEngine;

using Assets.Scripts.Interfaces;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Engine
{
  public class UIManager : IDestroyable
  {
    /// <summary>
    /// Vertical shift applied to a parent popup when a child popup opens. RemovePopup subtracts the
    /// same value, so the parent returns to its exact position.
    /// </summary>
    private const int NumberPopupReplacementOffset = 10000;

    /// <summary>
    /// Single dim object shared by the whole stack. It is created when the first element is stacked
    /// on another and destroyed when one element or none remains.
    /// </summary>
    private GameObject _darkAlphaObj;

    /// <summary>
    /// collection of all active UI elements (popups, windows, banners, hints, widgets etc.)
    /// </summary>
    private List<EQUIElement> _uiCollection;
    /// <summary>
    /// Component on its own GameObject, used to run coroutines because this class cannot start them
    /// itself.
    /// </summary>
    private IUpdateManager _updateManager;
    private static UIManager _instance;

    private UIManager()
    {
      _uiCollection = new List<EQUIElement>();
      _updateManager = new GameObject("UI_Manager").AddComponent<UpdateManager>();
    }

    public static UIManager Instance
    {
      // After DestroyInstance clears _instance, the next access builds a fresh manager with an
      // empty collection and a new UI_Manager GameObject.
      get { return _instance ?? (_instance = new UIManager()); }
    }

    /// <summary>
    /// Provide new element relative depth value between last element in the collection and new element
    /// </summary>
    private static void NormalizeNewСreatedPopupDepth(int prevElementMaxDepthValue, GameObject newElementGameObj)
    {
      // Every widget in the new element is shifted as a block, so its internal depth order is
      // kept.
      IncreaseDepthInChildrenByType<UIWidget>(newElementGameObj, prevElementMaxDepthValue);
    }

    private static void IncreaseDepthInChildrenByType<T>(GameObject gameObj, int prevElementMaxDepthValue) where T : UIWidget
    {
      T[] uiWidgetArray = gameObj.GetComponentsInChildren<T>();
      foreach (var t in uiWidgetArray)
        t.depth = prevElementMaxDepthValue + 2 + t.depth;
    }

    private void NormalizeDarkAlphaObjectDepth(int depthTopLayerObj, int depthPrevLayerObj)
    {
      // Integer midpoint. Callers pass top = previous + 2, so with previous depth 10 the sprite
      // gets (12 + 10) / 2 = 11, above the old element and below the new one.
      _darkAlphaObj.gameObject.GetComponentInChildren<UISprite>().depth = (depthTopLayerObj + depthPrevLayerObj) / 2;
    }

    /// <summary>
    /// check if it is possible (and necessary) to add the element to the collection of active elements
    /// </summary>
    private bool CheckUIAddingElementFeatures(UIElementTypeEnum typeEnum)
    {
      switch (typeEnum)
      {
        case UIElementTypeEnum.PopupLoading:
          if (GetUiElement<PopupLoading>() == null) return true;
          break;
        case UIElementTypeEnum.PopupLoadout:
          if (GetUiElement<EQUIGameplay>() != null) return true;
          break;
        case UIElementTypeEnum.PopupPause:
          if (GetUiElement<PopupLoadout>() == null && GetUiElement<EQUIGameplay>() != null && _uiCollection.Last().ObjectType == UIElementTypeEnum.GamePlay) 
            return true;

          break;
        default:
          return true;
      }

      return false;
    }

    private IEnumerator CoroutineShowPopupOutOfConstraint(LevelFailTypeEnum typeLevelFail)
    {
      // The level process is fetched once, before waiting, and read after the wait.
      var serviceLevelProcess = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess;

      // Waits a frame at a time until any open out-of-constraint popup is gone; otherwise the
      // one-per-type check in CreateNewUIElement would reject the new one.
      while (GetUiElement<PopupOutOfConstraint>() != null)
        yield return null;

      if (!serviceLevelProcess.IsMainRoleAtDestruction){
        var popup = CreateNewUIElement<PopupOutOfConstraint>(UIElementTypeEnum.PopupOutOfConstraint, GetUiElement<EQUIGameplay>());
        // CreateNewUIElement returns null for a duplicate type, so InitParams runs only when the
        // popup was actually created.
        if (popup != null)
          popup.InitParams(typeLevelFail);
      }

    }

    /* UIController instantiate UI elements depending on current UI element type */
    public GameObject InstantiateUiTutorial(UIElementTypeEnum type)
    {
      try
      {
        string strElementUiPath = UiConstants.TutorialsPrefabsPath + UiConstants.UiTutorialPrefabName[type];
        // Tutorials are always parented to the UIPanel named Panel_UI under the first UIRoot
        // found.
        GameObject uiElement = NGUITools.AddChild(
          UnityEngine.Object.FindObjectOfType<UIRoot>().gameObject.GetComponentByTypeAndName<UIPanel>("Panel_UI").gameObject,
          Resources.Load(strElementUiPath) as GameObject);

        return uiElement;
      }
      catch (KeyNotFoundException)
      {
        // A type missing from UiTutorialPrefabName surfaces as a UnityException naming that type.
        throw new UnityException("There is no prefab for tutorial " + type + " in dictionary");
      }
    }

    /* UIController instantiate UI elements depending on current UI element type */
    public GameObject InstantiateUiElement(UIElementTypeEnum typeEnum, GameObject parent = null)
    {
      try
      {
        GameObject uiElement = null;

        // The path is the fixed Prefabs/EQUI/ folder plus the name mapped for this type; a missing
        // mapping throws below.
        string strElementUiPath = "Prefabs/EQUI/" + UiConstants.UiPrefabNames[typeEnum];
        GameObject parentEl = parent;
        if (parent == null)
          parentEl = UnityEngine.Object.FindObjectOfType<UIRoot>().gameObject.GetComponentByTypeAndName<UIPanel>("Panel_UI").gameObject;

        uiElement = NGUITools.AddChild(parentEl, Resources.Load(strElementUiPath) as GameObject);
        return uiElement;
      }
      catch (NullReferenceException ne)
      {
        // A null reference, such as no UIRoot in the scene, is only logged, and the method then
        // returns null.
        Debug.LogError(ne);
      }
      catch (KeyNotFoundException)
      {
        throw new UnityException("There is no prefab for " + typeEnum + " in dictionary");
      }

      return null;
    }



    public T CreateNewUiItem<T>(UIElementTypeEnum type, BaseInfrastractureEntity item) where T : EQUIElement
    {
      // Instantiated under Panel_UI but never added to the collection, so it gets no depth shift,
      // dimming or input handling.
      var element = InstantiateUiElement(type);
      var popupInventoryItem = element.GetComponent<T>();

      return popupInventoryItem;
    }


    /// <summary>
    /// Create ui element and add it to UI elements collection
    /// </summary>
    /// <typeparam name="T">ui element type</typeparam>
    public T CreateNewUIElement<T>(UIElementTypeEnum typeUIElement, EQUIElement parent = null) where T : EQUIElement
    {
      // At most one element of each type may be active; a second request is logged and answered
      // with null.
      if (_uiCollection.FirstOrDefault(f => f.ObjectType == typeUIElement) != null)
      {
        Debug.LogError("All under control, don't worry" + typeUIElement + "already in ui collection. return null");
        return null;

      }

      if (!CheckUIAddingElementFeatures(typeUIElement))
      {
        Debug.LogWarning("CheckUIAddingElementFeatures i false for " + typeUIElement);
        return null;
      }

      /* tutorial instantiation path is different */
      GameObject newUIElement;
      // Tutorial types are recognised by their enum name prefix and are loaded from a separate
      // prefab folder.
      if (typeUIElement.ToString().StartsWith("Tutorial"))
      {
        newUIElement = InstantiateUiTutorial(typeUIElement);
      }
      else
      {
        newUIElement = InstantiateUiElement(typeUIElement);
      }

      if (newUIElement != null)
      {
        EQUIElement equiElementNewUIElement = newUIElement.GetComponent<EQUIElement>();
        if (equiElementNewUIElement == null)
        {
          NGUITools.Destroy(newUIElement);
          throw new UnityException(
            "Can't get UI component from prefab. Try attach EQUIContainerElement nested script to the prefab");
        }

        // do not redepthing the parent ( typeof :ui container or Map in our case)
        if (_uiCollection.Any())
        {
          // for next popup Depth calculation
          var prevElementTopLayer =
            _uiCollection.Last();

          // Refreshes LastDepthValue so the shift below uses the top element's current maximum
          // depth.
          prevElementTopLayer.CalculateTopLayerDepthValue(); // force UI elements recalculate depth for current element

          NormalizeNewСreatedPopupDepth(prevElementTopLayer.LastDepthValue, newUIElement);
          // The first element in an empty collection gets neither a depth shift nor the dim layer.
          CreateDarkAlphaObj(); // == effect "from light to dark"
        }

        // Popups take the explicit parent if one is given, otherwise the current top element, if
        // any. Non-popup elements leave the element below them active.
        if (parent != null && equiElementNewUIElement is PopupBase)
          MakeAddingPopupPostAction(equiElementNewUIElement as PopupBase, parent);
        else if (equiElementNewUIElement is PopupBase && _uiCollection.Any())
          MakeAddingPopupPostAction(equiElementNewUIElement as PopupBase, _uiCollection.Last());

        // The type is set before the element is added, so the duplicate check and GetUiElement see
        // it at once.
        equiElementNewUIElement.ObjectType = typeUIElement;
        equiElementNewUIElement.IsFocused = true;
        _uiCollection.Add(equiElementNewUIElement);

      }

      // Read back from the end of the collection, so after a successful add this is the new
      // element.
      return _uiCollection.LastOrDefault() as T;
    }

    private void MakeAddingPopupPostAction(PopupBase popupAdded, EQUIElement parent)
    {
      // With the map as parent, the map scene's own input is disabled as well as the element's.
      if (parent.ObjectType == UIElementTypeEnum.EQMap)
      {
        var mapScene = (MapScene)NavigationService.CurrentScene;
        if (mapScene != null)
          mapScene.DisableInput();
      }

      // A PopupEmpty leaves its parent popup in place; any other popup pushes the parent up by the
      // offset.
      if (parent is PopupBase && !(popupAdded is PopupEmpty))
        /* Move parent element far from screen for better visibility */
        parent.transform.position = new Vector3(parent.transform.position.x, parent.transform.position.y + NumberPopupReplacementOffset
          , parent.transform.position.z);

      parent.DisableInput(); // DisableInput() can be overrided depending on concrete object types
      // The parent link is what RemovePopup later uses to restore input, focus and position.
      popupAdded.InitParentUI(parent);
      parent.IsFocused = false;
    }

    private void CreateDarkAlphaObj()
    {
      // Created once and reused; later calls only move its depth.
      if (_darkAlphaObj == null)
        _darkAlphaObj = InstantiateUiElement(UIElementTypeEnum.DarkAlpha);

      if (_darkAlphaObj != null)
      {
        EQUIElement prevElement = _uiCollection.Last();
        // Places the dim one step above the previous top element, as traced in
        // NormalizeDarkAlphaObjectDepth.
        NormalizeDarkAlphaObjectDepth(prevElement.LastDepthValue + 2, prevElement.LastDepthValue);
      }
    }

    public T GetUiElement<T>() where T : EQUIElement
    {
      // Returns the first match in stacking order, meaning the lowest, and subclasses of T also
      // match.
      T item = _uiCollection.FirstOrDefault(f => f is T) as T;

      return item;
    }

    /// <summary>
    /// Provide subscription on events of game play manager( conceptually needed after reload)
    /// </summary>
    public void SubscribeOnGamePlayManagerEvents()
    {
      // Each call adds one more handler, so it should run once per gameplay manager instance, such
      // as after a reload.
      GamePlayManager<PuzzleGameObject,ActionAreaGameObject>.Instance.GamePlayManagerEvent += OnGamePlayManagerEvent;
    }

    private void OnGamePlayManagerEvent(object sender, EventArgsGeneric<object> eventArgsGeneric)
    {
      // The checks are independent ifs, and rewards are applied before the result popup opens.
      if (eventArgsGeneric.Info == EventMessages.EventLevelObjectivesAchieved)
      {
        GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ApplyLevelRewards(false);
        this.CreateNewUIElement<PopupGameResultWin>(UIElementTypeEnum.PopupWin,this.GetUiElement<EQUIGameplay>());
      }
      
      if (eventArgsGeneric.Info == EventMessages.EventLevelObjectivesAtRestriction)
      {
        // SomeObject must be a boxed byte; an unboxing cast to any other boxed type throws.
        var typeLevelFail = (LevelFailTypeEnum)((byte)eventArgsGeneric.SomeObject);
        // Runs on the update manager's component so the popup can wait for an earlier one to
        // close.
        _updateManager.StartCoroutine(CoroutineShowPopupOutOfConstraint(typeLevelFail));
      }

      if (eventArgsGeneric.Info == EventMessages.EventLevelObjectivesAreLost)
      {
        GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ApplyLevelRewards(false);
        this.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupLose, GetUiElement<EQUIGameplay>());
      }

      if (eventArgsGeneric.Info == EventMessages.EventLevelObjectivesAreLostBySpecialCase)
      {
        // Handled the same way as an ordinary loss, with the same PopupLose type.
        GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ApplyLevelRewards(false);
        this.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupLose, GetUiElement<EQUIGameplay>());
      }
    }

    public void RemovePopup(PopupBase popup)
    {
      // The popup is removed first, so Count - 2 below refers to the element just under the new
      // top.
      _uiCollection.Remove(popup);
      NGUITools.Destroy(popup.gameObject);

      if (_darkAlphaObj != null && _uiCollection.Count > 1)
        NormalizeDarkAlphaObjectDepth(_uiCollection[_uiCollection.Count - 2].LastDepthValue + 2, _uiCollection[_uiCollection.Count - 2].LastDepthValue);
      else if (_darkAlphaObj != null)
      {
        // With one element or none left, nothing needs dimming, and the object is destroyed
        // immediately so the next stack creates a new one.
        NGUITools.DestroyImmediate(_darkAlphaObj);
        _darkAlphaObj = null;
      }

      if (popup.Parent != null)
      {
        // This undoes MakeAddingPopupPostAction for the parent: scene input, position offset,
        // element input and focus.
        if (popup.Parent.ObjectType == UIElementTypeEnum.EQMap)
        {
          var mapScene = (MapScene)NavigationService.CurrentScene;
          if (mapScene != null)
            mapScene.EnableInput();
        }
        else if (popup.Parent is PopupBase && !(popup is PopupEmpty))
          popup.Parent.transform.position = new Vector3(popup.Parent.transform.position.x,
            popup.Parent.transform.position.y - NumberPopupReplacementOffset, popup.Parent.transform.position.z);

        popup.Parent.EnableInput(); // EnableInput() can be overridden depending on concrete object types
        popup.Parent.IsFocused = true;
      }
    }

    public void ClearUIElementCollection()
    {
      // Only empties the list; the elements' GameObjects and the dim object are not destroyed
      // here.
      this._uiCollection.Clear();
    }

    public void RemoveLoadingPopup()
    {
      var loadingPopup = GetUiElement<PopupLoading>();
      if (loadingPopup != null)
        loadingPopup.Close();
    }

    public void DestroyInstance()
    {
      // Fields are nulled first; the next Instance access then builds a new manager.
      _updateManager = null;
      _darkAlphaObj = null;
      _uiCollection = null;
      _instance = null;

      // отваливаемся от событий урвоней ( приведет к ошибкам) 
      if (GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.IsInstasntiated)
        GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.GamePlayManagerEvent -= OnGamePlayManagerEvent;
    }

    public override string ToString()
    {
      // One line per element type, listed from the bottom of the stack to the top.
      string info = "UI collection :\n";
      foreach (EQUIElement element in _uiCollection)
      {
        info = info + element.ObjectType + "\n";
      }

      return info;
    }
  }
}
