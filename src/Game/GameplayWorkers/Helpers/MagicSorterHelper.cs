using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.Helpers
{
	/// <summary>
	/// Magic sorter helper
	/// There is the accumulation of the routines which use in magic sorting
	/// </summary>
	public class MagicSorterHelper<T> where T : PuzzleGameObject
	{
		#region Private fields

		/// <summary>
		/// Grid dimension
		/// </summary>
		private GridDimension _dimension;

		/// <summary>
		/// Container with cells
		/// </summary>
		private Cell[,] _container;

		/// <summary>
		/// List of restricted positions 
		/// </summary>
		private List<Point> _listOfEmptyRestrictedPoints;
		
		#endregion Private fields
		
		/// <summary>
		/// Constructor - initialized dimension field
		/// </summary>
		/// <param name="dimension">Grid dimension</param>
		/// <param name="container">Container with cells</param>
		public MagicSorterHelper(GridDimension dimension, Cell[,] container)
		{
			_dimension = dimension;
			_container = container;
		}

		#region Public methods

		/// <summary>
		/// Magic sort objects from right top corner
		/// </summary>
		/// <param name="sameColorsList">Same colors list</param>
		/// <returns>Returned coroutine</returns>
		public IEnumerator MagicSortRightTopCorner (List<T> sameColorsList)
		{
			//Dimensions count from zero
			Point startPoint = new Point(_dimension.DimX-1,_dimension.DimY-1);
			
			if (sameColorsList.Count > 0)
			{
				SetFirstCornerObject(sameColorsList, startPoint);
			}
			
			var counter = 1; 
			while (sameColorsList.Count > 0)
			{
				for (int i = 0; i < counter+1; i++)
				{
					Point pointFirst = new Point(startPoint.X - i, startPoint.Y - counter);
					if (pointFirst.X > -1 && pointFirst.Y > -1)
					{
						if (sameColorsList.Count > 0)
						{
							SetCellObjectNearCorner(pointFirst,sameColorsList);
							yield return new WaitForSeconds(0.00001f);
						}
						else
						{
							break;
						}
					}
				}
			
				for (int i = 0; i < counter; i++)
				{
					Point pointSecond = new Point(startPoint.X - counter, startPoint.Y - i);
					if (pointSecond.X > -1 && pointSecond.Y > -1)
					{
						if (sameColorsList.Count > 0)
						{
							SetCellObjectNearCorner( pointSecond,sameColorsList);
							yield return new WaitForSeconds(0.00001f);
						}
						else
						{
							break;
						}
					}
				}
				counter++;
			}
		}
		
		/// <summary>
		/// Magic sort objects from left top corner
		/// </summary>
		/// <param name="sameColorsList">Same colors list</param>
		/// <returns>Returned coroutine</returns>
		public IEnumerator MagicSortLeftTopCorner(List<T> sameColorsList)
		{
			Point startPoint = new Point(0,_dimension.DimY-1);
			
			if (sameColorsList.Count > 0)
			{
				SetFirstCornerObject(sameColorsList, startPoint);
			}
			
			var counter = 1; 
			while (sameColorsList.Count > 0)
			{
				for (int i = 0; i < _dimension.DimX; i++)
				{
					for (int j = 0; j < counter; j++)
					{
						Point pointFirst = new Point(startPoint.X + i, startPoint.Y - j);
						if (pointFirst.X < _dimension.DimX && pointFirst.Y > -1)
						{
							if (sameColorsList.Count > 0)
							{
								var cell = _container[pointFirst.X, pointFirst.Y];
								if (cell.GamePlayObject == null)
								{
									SetCellObjectNearCorner(pointFirst, sameColorsList);
									yield return new WaitForSeconds(0.00001f);	
								}
							}
							else
							{
								break;
							}
						}
					}
				}
				counter++;
			}
		}
		
		/// <summary>
		/// Magic sort objects from left bottom corner
		/// </summary>
		/// <param name="sameColorsList">Same colors list</param>
		/// <returns>Returned coroutine</returns>
		public IEnumerator MagicSortLeftBottomCorner(List<T> sameColorsList)
		{
			Point startPoint = new Point(0,0);
			
			if (sameColorsList.Count > 0)
			{
				SetFirstCornerObject(sameColorsList, startPoint);
			}
			
			var counter = 1; 
			while (sameColorsList.Count > 0)
			{
				for (int i = 0; i < counter+1; i++)
				{
					for (int j = 0; j < _dimension.DimY; j++)
					{
						Point pointFirst = new Point(startPoint.X + i, j);
						if (pointFirst.X < _dimension.DimX && pointFirst.Y < _dimension.DimY)
						{
							if (sameColorsList.Count > 0)
							{
								var cell = _container[pointFirst.X, pointFirst.Y];
								if (cell.GamePlayObject == null)
								{
									SetCellObjectNearCorner(pointFirst, sameColorsList);
									yield return new WaitForSeconds(0.00001f);	
								}
							}
							else
							{
								break;
							}
						}
					}
				}
				counter++;
			}
		}
		
		/// <summary>
		/// Magic sort objects from right bottom corner
		/// </summary>
		/// <param name="sameColorsList">Same colors list</param>
		/// <returns>Returned coroutine</returns>
		public IEnumerator MagicSortRightBottomCorner(List<T> sameColorsList)
		{
			Point startPoint = new Point(_dimension.DimX-1,0);
			
			if (sameColorsList.Count > 0)
			{
				SetFirstCornerObject(sameColorsList, startPoint);
			}
			
			var counter = 1;
			
			while (sameColorsList.Count > 0)
			{
				for (int i = 0; i < counter+1; i++)
				{
					for (int j = 0; j < _dimension.DimY; j++)
					{
						Point pointFirst = new Point(startPoint.X - i, j);
						if (pointFirst.X > -1 && pointFirst.Y < _dimension.DimY)
						{
							if (sameColorsList.Count > 0)
							{
								var cell = _container[pointFirst.X, pointFirst.Y];
								if (cell.GamePlayObject == null)
								{
									SetCellObjectNearCorner(pointFirst, sameColorsList);
									yield return new WaitForSeconds(0.00001f);	
								}
							}
							else
							{
								break;
							}
						}
					}
				}
				counter++;
			}
		}
		
		/// <summary>
		/// Magic sort objects from any place
		/// </summary>
		/// <param name="sameColorsList">Same colors list</param>
		/// <returns>Returned coroutine</returns>
		public IEnumerator MagicSortAnyEmptyPlaces(List<T> sameColorsList)
		{
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					Point startPoint = new Point(i,j);
					if (sameColorsList.Count > 0)
					{
						T firstObject = sameColorsList[0];
						firstObject.Coordinates = startPoint;
						var cell = _container[startPoint.X, startPoint.Y];

						if (cell.GamePlayObject == null && !_listOfEmptyRestrictedPoints.Contains(startPoint))
						{
							cell.SetGamePlayObject(firstObject);
							cell.ScaleGrow();
							sameColorsList.Remove(firstObject);
							yield return new WaitForSeconds(0.00001f);							
						}
					}
				}
			}
		}
			
		#endregion Public methods

		#region Private methods

		/// <summary>
		/// Sets the first corner object.
		/// </summary>
		/// <param name="sameColorsList">Same colors list.</param>
		/// <param name="startPoint">Start point.</param>
		private void SetFirstCornerObject(List<T> sameColorsList, Point startPoint)
		{
			if (sameColorsList.Count > 0)
			{
				T firstObject = sameColorsList[0];
				firstObject.Coordinates = startPoint;
				var cell = _container[startPoint.X, startPoint.Y];
				if (cell.GamePlayObject == null && !_listOfEmptyRestrictedPoints.Contains(startPoint))
				{
					cell.SetGamePlayObject(firstObject);
					cell.ScaleGrow();
					sameColorsList.Remove(firstObject);
				}
			}
		}

		/// <summary>
		/// Sets the cell object near corner.
		/// </summary>
		/// <param name="point">Point.</param>
		/// <param name="appropriateColorObjectList">Current list of objects</param>
		private void SetCellObjectNearCorner(Point point, List<T> appropriateColorObjectList)
		{
			if (_listOfEmptyRestrictedPoints == null)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidDoubleBashMode);
			}	
			
			var cell = _container[point.X,point.Y];
			if (cell.GamePlayObject == null && !_listOfEmptyRestrictedPoints.Contains(point)) //checks restricted points
			{
				T currentObject = appropriateColorObjectList[0];
				currentObject.Coordinates = point;
				cell.SetGamePlayObject(currentObject);
				cell.ScaleGrow();
				appropriateColorObjectList.Remove(currentObject);
			}
		}
		
		#endregion Private methods

		#region Public methods

		/// <summary>
		/// Set restricted positions
		/// </summary>
		/// <param name="listOfEmptyPoints">List of points</param>
		public void SetRestrictedPositions(List<Point> listOfEmptyPoints)
		{
			_listOfEmptyRestrictedPoints = listOfEmptyPoints;
		}
		#endregion
	}
}
