/*
 * Stores each object's parent during post-deserialization, before its children are visited, so
 * children can already climb to ancestors.
 */
namespace Obsaro.F6.Model
{
	public class SerializationBaseWithParent : SerializationBase
	{
		protected object _Parent;

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			_Parent = oParent;
			base.PostProcessDeserialization(oRoot, oParent);
		}

		internal T GetAncestorOfType<T>()
			where T : SerializationBaseWithParent
		{
			// This object itself counts; the climb returns null once a parent is of another kind.
			if (this is T)
				return (T)this;

			if (_Parent is SerializationBaseWithParent)
				return ((SerializationBaseWithParent)_Parent).GetAncestorOfType<T>();

			return null;
		}
	} // End SerializationBaseWithParent Class   
} // End Obsaro.F6.Model namespace
