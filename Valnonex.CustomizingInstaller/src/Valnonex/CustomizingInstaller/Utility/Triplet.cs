using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 659,661

// ReSharper disable once CheckNamespace
namespace Valnonex.CustomizingInstaller.Utility {


	/// <summary>
	/// A triplet of objects of types defined as triple template params.
	/// </summary>
	[Serializable]
	public class Triplet<TFirst,TSecond,TThird> : Pair<TFirst,TSecond> {


		TThird _third;
		/// <summary>
		/// The third object in the triplet.
		/// </summary>
		public TThird Third {
			get { return _third; }
			set { _third = value; }
		}


		/// <summary>
		/// The third object in the triplet, aside from First and Second.
		/// </summary>
		public TThird FurtherValue {
			get { return _third; }
			set { _third = value; }
		}


		/// <summary>
		/// Construct a Triplet from three objects.
		/// </summary>
		public Triplet( TFirst first, TSecond second, TThird third ) : base( first, second ) {
			_third = third;
		}


		/// <summary>
		/// Construct a Triplet from a Pair and a third object.
		/// </summary>
		public Triplet( Pair<TFirst,TSecond> pair, TThird third ) : base( pair.First, pair.Second ) {
			_third = third;
		}


		/// <summary>
		/// Compares the current object to another object of the same type.
		/// </summary>
		/// <param name="obj">Another Triplet with objects of the same types.</param>
		/// <returns>True if all three members of the objects are equal or of they are both null, false otherwise.</returns>
		public override bool Equals( object obj ) {
			var pair = obj as Triplet<TFirst,TSecond,TThird>;
			if( object.Equals( pair, null ) ) return false;

			bool ret;
			if(	( ( object.Equals( First, null ) && object.Equals( pair.First, null ) ) || ( !object.Equals( First, null ) && First.Equals( pair.First ) ) ) && 
				( ( object.Equals( Second, null ) && object.Equals( pair.Second, null ) ) || ( !object.Equals( Second, null ) && Second.Equals( pair.Second ) ) )
			) { 
				ret = ( object.Equals( Third, null ) && object.Equals( pair.Third, null ) ) || ( !object.Equals( Third, null ) && Third.Equals( pair.Third ) );
			} else {
				ret = false;
			}

			return ret;
		}

		public override int GetHashCode() {
			return ( !object.Equals( First, null ) ? First.GetHashCode() : 1 ) ^ ( !object.Equals( Second, null ) ? Second.GetHashCode() : 1 );
		}


		/// <summary>
		/// Constructs a formatted string representing the Triplet.
		/// </summary>
		public override string ToString() {
			return string.Format( "{0}, {1}, {2}", First, Second, Third );
		}

		/// <summary>
		/// Constructs a formatted string representing the Triplet.
		/// </summary>
		public override string ToString( string separator, string format = null, IFormatProvider provider = null ) {
			var formatMask = ( string.IsNullOrWhiteSpace( format ) ? "{1}" : "{1:" + format + "}" )
					   + "{0}"
					   + ( string.IsNullOrWhiteSpace( format ) ? "{2}" : "{2:" + format + "}" )
					   + "{0}"
					   + ( string.IsNullOrWhiteSpace( format ) ? "{3}" : "{3:" + format + "}" );
			return string.Format( provider ?? System.Globalization.CultureInfo.InvariantCulture, formatMask, separator, First, Second, Third );
		}

		/// <summary>
		/// Constructs a formatted string representing the Triplet.
		/// </summary>
		public string ToString( string separator, string firstFormat = null, string secondFormat = null, string thirdFormat = null,  IFormatProvider provider = null ) {
			var formatMask = ( string.IsNullOrWhiteSpace( firstFormat ) ? "{1}" : "{1:" + firstFormat + "}" )
					   + "{0}"
					   + ( string.IsNullOrWhiteSpace( secondFormat ) ? "{2}" : "{2:" + secondFormat + "}" )
					   + "{0}"
					   + ( string.IsNullOrWhiteSpace( thirdFormat ) ? "{3}" : "{3:" + thirdFormat + "}" );
			return string.Format( provider ?? System.Globalization.CultureInfo.InvariantCulture, formatMask, separator, First, Second, Third );
		}


		/// <summary>
		/// Compares two generic objects for equality.
		/// </summary>
		public static bool operator ==( Triplet<TFirst,TSecond,TThird> p, Triplet<TFirst,TSecond,TThird> q ) {
			if( object.Equals( p, null ) && object.Equals( q, null ) ) return true;
			if( object.Equals( p, null ) || object.Equals( q, null ) ) return false;

			return p.Equals( q );
		}

		/// <summary>
		/// Compares two generic objects for unequality.
		/// </summary>
		public static bool operator !=( Triplet<TFirst,TSecond,TThird> p, Triplet<TFirst,TSecond,TThird> q ) {
			if( object.Equals( p, null ) && object.Equals( q, null ) ) return false;
			if( object.Equals( p, null ) || object.Equals( q, null ) ) return true;

			return !p.Equals( q );
		}

	}


	/// <summary>
	/// A triplet of objects of the same type.
	/// </summary>
	[Serializable]
	public class Triplet<T> : Triplet<T,T,T>, IEnumerable<T> {


		public Triplet( T first, T second, T third ) : base( first, second, third ) { }


		public new T[] ToArray() {
			return new T[] { First, Second, Third };
		}


		public new List<T> ToList() {
			return new List<T>() {
				First,
				Second,
				Third
			};
		}


		/// <summary>
		/// Returns an enumerator for the triplet.
		/// </summary>
		public new IEnumerator<T> GetEnumerator() {
			return ( IEnumerator<T> )this.ToList().GetEnumerator();
		}


		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}


		/// <summary>
		/// Assigns a value to all elements of the triplet.
		/// </summary>
		public static implicit operator Triplet<T>( T value ) {
			return new Triplet<T>( value, value, value );
		}


		/// <summary>
		/// Initializes a named triplet from an array with items at respective indicies.
		/// </summary>
		public static implicit operator Triplet<T>( T[] values ) {

			if( values == null || values.Length < 3 ) {
				throw new System.IO.InvalidDataException( "Pair<T> cannot be assigned from an array with fewer than three items." );
			}
			return new Triplet<T>( values[0], values[1], values[2] );

		}
	}


	/// <summary>
	/// A list of triplets of objects of types defined as triple template params.
	/// </summary>
	[Serializable]
	public class TripletList<TFirst,TSecond,TThird> : List<Triplet<TFirst,TSecond,TThird>> {

		public Triplet<TFirst,TSecond,TThird> Add( TFirst first, TSecond second, TThird third ) {
			var triplet = new Triplet<TFirst,TSecond,TThird>( first, second, third );
			base.Add( triplet );
			return triplet;
		}

		public TripletList() : base() { }

		public TripletList( IEnumerable<Triplet<TFirst,TSecond,TThird>> data ) : this() {
			base.AddRange( data );
		}

		public List<TFirst> Keys { get { return this.Select( a => a.First ).ToList(); } }
		public List<TSecond> Values { get { return this.Select( a => a.Second ).ToList(); } }
		public List<TThird> OtherValues { get { return this.Select( a => a.Third ).ToList(); } }
	}


	/// <summary>
	/// A list of triplets of objects of the same type.
	/// </summary>
	[Serializable]
	public class TripletList<T> : TripletList<T,T,T> {
		public TripletList() : base() { }
	}


	/// <summary>
	/// A pair of string objects.
	/// </summary>
	[Serializable]
	public class StringPair : Pair<string,string> {
		public StringPair( string first, string second = null ) : base( first, second ) { }

		public StringTriplet ToTriplet( string third = null ) {
			return new StringTriplet( First, Second, third );
		}
	}


	/// <summary>
	/// A triplet of string objects.
	/// </summary>
	[Serializable]
	public class StringTriplet : Triplet<string,string,string> {
		public StringTriplet( string first, string second = null, string third = null ) : base( first, second, third ) { }
	}

	/// <summary>
	/// A list of StringTriplet.
	/// </summary>
	public class StringTripletList : List<StringTriplet> {
		public new StringTriplet Add( string first, string second = null, string third = null ) {
			var triplet = new StringTriplet( first, second, third );
			base.Add( triplet );
			return triplet;
		}
	}


	/// <summary>
	/// A sorted list of pairs. Please note that the index cannot exceed the item
	/// type and therefore cannot contain more than 256 items when using bytes.
	/// Furthermore, it is not possible to duplicate a key set.
	/// </summary>
	public class SortedPairList<TIndex,TFirst,TSecond> : SortedList<TIndex,Pair<TFirst,TSecond>> {

		public SortedPairList() : base() { }


		public SortedPairList( IComparer<TIndex> comparer ) : base( comparer ) { }


		public Pair<TFirst,TSecond> Add( TIndex index, TFirst first, TSecond second ) {
			var pair = new Pair<TFirst,TSecond>( first, second );
			this[index] = pair;
			return pair;
		}


		public Triplet<TIndex,TFirst,TSecond> ToTriplet( TIndex index ) {
			Pair<TFirst,TSecond> pair;
			if( TryGetValue( index, out pair ) ) {
				return new Triplet<TIndex,TFirst,TSecond>( index, pair.First, pair.Second );
			} else {
				return null;
			}
		}


		public TripletList<TIndex, TFirst, TSecond> ToTriplets() {
			var ret = new TripletList<TIndex, TFirst, TSecond>();
			foreach ( var item in this ) {
				ret.Add( item.Key, item.Value.First, item.Value.Second );
			}
			return ret;
		}

		[Obsolete( "Please use ToTriplet().", true )]
		public Triplet<TIndex,TFirst,TSecond> GetTriplet( TIndex index ) {
			Pair<TFirst,TSecond> pair;
			if( TryGetValue( index, out pair ) ) {
				return new Triplet<TIndex,TFirst,TSecond>( index, pair.First, pair.Second );
			} else {
				return null;
			}
		}
	}

	/// <summary>
	/// A sorted list of pairs. Please note that the index cannot exceed the item
	/// type and therefore cannot contain more than 256 items when using bytes. 
	/// Furthermore, it is not possible to duplicate a key set.
	/// </summary>
	public class SortedPairList<TIndex,TFirstAndSecond> : SortedList<TIndex,Pair<TFirstAndSecond>> {

		public SortedPairList() : base() { }


		public SortedPairList( IComparer<TIndex> comparer ) : base( comparer ) { }


		public Pair<TFirstAndSecond> Add( TIndex index, TFirstAndSecond first, TFirstAndSecond second ) {
			var pair = new Pair<TFirstAndSecond>( first, second );
			this[index] = pair;
			return pair;
		}


		public Triplet<TIndex,TFirstAndSecond,TFirstAndSecond> ToTriplet( TIndex index ) {
			Pair<TFirstAndSecond> pair;
			if( TryGetValue( index, out pair ) ) {
				return new Triplet<TIndex,TFirstAndSecond,TFirstAndSecond>( index, pair.First, pair.Second );
			} else {
				return null;
			}
		}


		public TripletList<TIndex, TFirstAndSecond, TFirstAndSecond> ToTriplets() {
			var ret = new TripletList<TIndex, TFirstAndSecond, TFirstAndSecond>();
			foreach( var item in this ) {
				ret.Add( item.Key, item.Value.First, item.Value.Second );
			}
			return ret;
		}
	}

} // Valnonex.CustomizingInstaller.Utility
