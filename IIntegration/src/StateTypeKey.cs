/*
 * Composite key that matches on both state and type strings. Equal keys give the same
 * concatenation and therefore the same hash, which keeps hashed lookups consistent.
 */
namespace Syvetix
{
	internal class StateTypeKey
	{
		private string state;
		public string type;
		public StateTypeKey( string state, string type )
		{
			this.state = state;
			this.type = type;
		}
		public override int GetHashCode()
		{
			return (state + type).GetHashCode();
		}
		public override bool Equals(object other)
		{
			return other is StateTypeKey && this.state == ((StateTypeKey)other).state && this.type == ((StateTypeKey)other).type;
		}
	}
}
