/*
 * Value type that names a kind of level object by its object type plus an optional location, color
 * or background texture. Each constructor stores the arguments it is given and sets every other
 * qualifier to its enum's Undefined member. As a result, two identifiers built from the same
 * arguments hold equal fields and match under the default struct equality, so they can serve as
 * dictionary keys. The fields are private and have only getters, so a value never changes after it
 * is built.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels
{
   public struct ObjectTypeIdentifier
   {
      /// <summary>
      /// Identifier for the zero value of ObjectTypeEnum, with every qualifier set to Undefined.
      /// </summary>
      public static ObjectTypeIdentifier Default = new ObjectTypeIdentifier(
         default(ObjectTypeEnum));

      private LocationTypeEnum _location;
      private ColorEnum _color;
      private BackgroundTextureEnum _backgroundTexture;
      private ObjectTypeEnum _gameObjectType;

      public ObjectTypeEnum ObjectType
      {
         get { return _gameObjectType; }
      }

      public ColorEnum Color
      {
         get { return _color; }
      }

      public BackgroundTextureEnum BackTexture
      {
         get { return _backgroundTexture; }
      }

      public LocationTypeEnum Location
      {
         get { return _location; }
      }

      public ObjectTypeIdentifier(ObjectTypeEnum objectType)
      {
         _gameObjectType = objectType;
         _color = ColorEnum.Undefined;
         _backgroundTexture = BackgroundTextureEnum.Undefined;
         _location = LocationTypeEnum.Undefined;
      }

      public ObjectTypeIdentifier(ObjectTypeEnum objectType, LocationTypeEnum location)
      {
         _gameObjectType = objectType;
         _location = location;
         _color = ColorEnum.Undefined;
         _backgroundTexture = BackgroundTextureEnum.Undefined;
      }

      public ObjectTypeIdentifier(ObjectTypeEnum objectType, ColorEnum color)
      {
         _color = color;
         _gameObjectType = objectType;
         _backgroundTexture = BackgroundTextureEnum.Undefined;
         _location = LocationTypeEnum.Undefined;
      }

      public ObjectTypeIdentifier(ObjectTypeEnum objectType, BackgroundTextureEnum backgroundTexture)
      {
         _gameObjectType = objectType;
         _backgroundTexture = backgroundTexture;
         _color = ColorEnum.Undefined;
         _location = LocationTypeEnum.Undefined;
      }

      /// <summary>
      /// This is the only constructor that combines two qualifiers; here the location is always
      /// Undefined.
      /// </summary>
      public ObjectTypeIdentifier(ObjectTypeEnum objectType, ColorEnum color, BackgroundTextureEnum backgroundTexture)
      {
         _color = color;
         _gameObjectType = objectType;
         _backgroundTexture = backgroundTexture;
         _location = LocationTypeEnum.Undefined;
      }
   }
}
