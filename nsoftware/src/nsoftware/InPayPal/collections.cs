/*
 * Exposes lists of client details, payment options and recipients as typed collections layered
 * over untyped lists of inner objects, along with the PaymentOptions and Recipient wrappers for
 * single inner objects. Each list stores only unwrapped values. Writes pass through Unwrap, while
 * reads and enumeration build a wrapper with Wrap, and null passes through both directions
 * unchanged. The typed enumerators, and the non-generic enumerator each list hands out, receive
 * the list's static Wrap function, so items leave the list already converted. A read-only flag
 * fixed at construction blocks every mutating member, while counts, lookups and synchronization
 * are forwarded to the shared inner list.
 */
namespace nsoftware.InPayPal {
  #region ClientDetailsList

  /// <summary>
  /// Typed view over an untyped list of ResponseFields values. Nothing is copied in, so changes
  /// made through this wrapper land in the list passed to the constructor and are seen by anyone
  /// else holding that list.
  /// </summary>
  public sealed class ClientDetailsList : System.ICloneable, System.Collections.Generic.IList<ClientDetails>, System.Collections.IList
  {
      /// <summary>
      /// Backing store holding whatever UnwrapHelper produced (inner values or nulls) rather than
      /// the ClientDetails objects callers pass in.
      /// </summary>
      System.Collections.IList m_List = null;
      #region Constructor

      /// <summary>
      /// Set only by the constructor and carried over by Clone. When true, each mutator throws
      /// NotSupportedException, but the flag guards only calls made through this wrapper.
      /// </summary>
      bool readOnly = false;
      /// <summary>
      /// Adopts the given list by reference. Being internal, only code in this assembly can build
      /// one; Clone is the in-file example.
      /// </summary>
      internal ClientDetailsList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #endregion

      #region IList<ClientDetails> Members

      /// <summary>
      /// Stores the unwrapped value, not value itself, so a later read through the indexer or
      /// enumerator builds a new ClientDetails rather than returning this reference.
      /// </summary>
      public void Add(ClientDetails value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// Matching happens on the unwrapped value using the backing list's own comparison, not on
      /// the ClientDetails reference the caller holds.
      /// </summary>
      public bool Contains(ClientDetails value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(ClientDetails value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, ClientDetails value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// Contains runs first because IList.Remove returns nothing. The result reports whether the
      /// value was present just before removal, e.g. false for a value that was never added, with
      /// the list left unchanged.
      /// </summary>
      public bool Remove(ClientDetails value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        bool contained = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return contained;
      }

      /// <summary>
      /// Walks the typed enumerator, whose items are already ClientDetails; WrapHelper then returns
      /// them unchanged because Wrap passes ClientDetails through. Copying stops silently at the
      /// array end: five items into a length-4 array starting at 2 fills slots 2 and 3 and drops
      /// the other three.
      /// </summary>
      public void CopyTo(ClientDetails[] array, int index)
      {
        System.Collections.IEnumerator enumerator = this.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Conversion happens lazily per item as the enumerator is read. Nothing is snapshotted, so
      /// changes to the backing list during iteration follow that list's own enumerator rules.
      /// </summary>
      public System.Collections.Generic.IEnumerator<ClientDetails> GetEnumerator()
      {
        return new ClientDetailsEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion
      #region IList Members

      /// <summary>
      /// Non-generic path that accepts either a ClientDetails or a raw ResponseFields, because
      /// Unwrap passes the latter through. Any other type fails in Unwrap's cast. Returns the index
      /// the backing list reports.
      /// </summary>
      public int Add(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        return m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// Same unwrap-then-compare rule as the typed overload. A value of an unrelated type throws
      /// InvalidCastException instead of returning false.
      /// </summary>
      public bool Contains(object value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      /// <summary>
      /// Inserts at the given position in the shared list; range checking is left to the backing
      /// list.
      /// </summary>
      public void Insert(int index, object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// Explicit IList indexer returning object. Reads wrap and writes unwrap, like the typed
      /// indexer, but the setter also accepts raw ResponseFields values.
      /// </summary>
      object System.Collections.IList.this[int index]
      {
        get
        {
          return WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }        

      /// <summary>
      /// Unlike the typed Remove, gives no indication of whether anything was removed.
      /// </summary>
      public void Remove(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Remove(UnwrapHelper(value));
      }

      /// <summary>
      /// Reads the backing list directly and wraps each element here, so the target receives
      /// ClientDetails values or nulls. The array's element type must accept ClientDetails, or
      /// SetValue throws. As with the typed overload, it stops quietly when index reaches the array
      /// length.
      /// </summary>
      public void CopyTo(System.Array array, int index)
      {
        System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }      

      #endregion

      #region Wrapper Helpers

      /// <summary>
      /// Static so it can be handed to enumerators as a WrapFunction. An existing ClientDetails is
      /// returned as is, which keeps CopyTo from double wrapping; anything else is cast to
      /// ResponseFields and gets a new ClientDetails on every call.
      /// </summary>
      static object Wrap(object o)
      {
        if (o is ClientDetails) return o;
        return new ClientDetails((App.Certificates.ResponseFields)o);
      }

      /// <summary>
      /// Mirror of Wrap. Raw ResponseFields pass through so they can be stored directly; any other
      /// value must be a ClientDetails, or the cast throws.
      /// </summary>
      static object Unwrap(object o)
      {
        if (o is App.Certificates.ResponseFields) return o;
        return ((ClientDetails)o).Unwrap();
      }

      /// <summary>
      /// Keeps null as null, so empty slots in the backing list are read back as null rather than
      /// reaching Wrap's cast.
      /// </summary>
      object WrapHelper(object o)
      {
        return o == null ? null : Wrap(o);
      }

      /// <summary>
      /// Lets null be stored and searched for; without this check, Unwrap would call Unwrap() on a
      /// null ClientDetails and throw NullReferenceException.
      /// </summary>
      object UnwrapHelper(object o)
      {
        return o == null ? null : Unwrap(o);
      }
      #endregion

      #region IList Members

      /// <summary>
      /// Counts every backing element, null slots included.
      /// </summary>
      public int Count
      {
        get { return m_List.Count; }
      }

      #endregion

      #region ICollection Members

      public bool IsSynchronized
      {
        get { return m_List.IsSynchronized; }
      }

      /// <summary>
      /// Forwarded from the backing list, so locking it guards the same inner list that this
      /// wrapper and any other holder share.
      /// </summary>
      public object SyncRoot
      {
        get { return m_List.SyncRoot; }
      }

      #endregion

      /// <summary>
      /// Adds a clone of each item, so the two lists end up with separate elements. Because Add
      /// runs per item, a read-only target throws on the first item but accepts an empty coll
      /// without error; a null coll fails in foreach.
      /// </summary>
      public void AddRange(ClientDetailsList coll)
      {
        foreach (ClientDetails item in coll)
          Add((ClientDetails)item.Clone());
      }

      #region IList Members


      /// <summary>
      /// Empties the shared backing list, so every other holder of it sees the removal too.
      /// </summary>
      public void Clear()
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
      }

      /// <summary>
      /// Reports the backing list's setting, independent of readOnly, so a read-only wrapper may
      /// still report false here.
      /// </summary>
      public bool IsFixedSize
      {
        get { return m_List.IsFixedSize; }
      }

      /// <summary>
      /// Reflects only this wrapper's flag, not whether the backing list itself accepts changes.
      /// </summary>
      public bool IsReadOnly
      {
        get { return readOnly; }
      }

      /// <summary>
      /// Index validation is left to the backing list.
      /// </summary>
      public void RemoveAt(int index)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
      }

      #endregion

      #region IList<ClientDetails> Members

      /// <summary>
      /// Each get builds a wrapper from the stored value, or returns null for a null slot. Each set
      /// stores the unwrapped value in place.
      /// </summary>
      public ClientDetails this[int index]
      {
        get
        {
          return (ClientDetails)WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }

      #endregion

      #region IEnumerable Members

      /// <summary>
      /// Non-generic enumeration used through an IEnumerable reference. It is given the same static
      /// Wrap as the typed enumerator, but built on the library's WrappingEnumerator type.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Element-wise copy: each item is cloned through its wrapper and unwrapped into a new
      /// ObjectList, so the copy shares no elements with this list. The readOnly flag is carried
      /// over, so a read-only list clones to a read-only list.
      /// </summary>
      public object Clone()
      {
        App.Certificates.ObjectList list = new App.Certificates.ObjectList();
        for (int i = 0; i < this.Count; ++i)
        {
            list.Add(UnwrapHelper(this[i].Clone()));
        }
        return new ClientDetailsList(list, readOnly);
      }

      #endregion
  }

  #endregion

  #region ClientDetailsEnumerator

  /// <summary>
  /// Adapts an untyped enumerator to IEnumerator&lt;ClientDetails&gt; by applying the supplied wrap
  /// delegate whenever Current is read. Position, MoveNext and Reset belong entirely to the inner
  /// enumerator.
  /// </summary>
  public class ClientDetailsEnumerator : System.Collections.Generic.IEnumerator<ClientDetails>, System.Collections.IEnumerator
  {
      /// <summary>
      /// Conversion supplied by the owning list, which keeps this type free of any knowledge of the
      /// inner element type.
      /// </summary>
      private App.Certificates.WrapFunction Wrap;
      System.Collections.IEnumerator m_Enumerator = null;

      internal ClientDetailsEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap)
      {
          m_Enumerator = enumerator;
          Wrap = wrap;
      }

      /// <summary>
      /// Protected null-preserving conversion, so null elements come out as null and never reach
      /// the delegate.
      /// </summary>
      protected object WrapHelper(object o)
      {
          return o == null ? null : Wrap(o);
      }

      #region IEnumerator<ClientDetails> Members

      /// <summary>
      /// Converts on every access, so two reads of Current at the same position can yield separate
      /// ClientDetails objects when the stored value is a ResponseFields.
      /// </summary>
      public ClientDetails Current
      {
          get { return (ClientDetails)WrapHelper(m_Enumerator.Current); }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
          get { return WrapHelper(m_Enumerator.Current); }
      }

      public bool MoveNext()
      {
          return m_Enumerator.MoveNext();
      }

      /// <summary>
      /// Whether Reset is supported is up to the inner enumerator.
      /// </summary>
      public void Reset()
      {
          m_Enumerator.Reset();
      }

      #endregion

      #region IDisposable Members

      /// <summary>
      /// Only drops the inner enumerator reference without disposing it, so this enumerator must
      /// not be used after Dispose.
      /// </summary>
      public void Dispose()
      {
          m_Enumerator = null;
      }

      #endregion
  }

  #endregion

  #region PaymentOptions

  /// <summary>
  /// ExpandableObjectConverter makes property grids show this item as an expandable node of its
  /// properties. The class is a thin wrapper in which every property forwards to one inner
  /// CustomerInfo.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class PaymentOptions : System.ICloneable, System.IDisposable, App.Certificates.IDescriptiveProps
  {
      /// <summary>
      /// Holds all of this item's state. Wrappers built by PaymentOptionsList.Wrap share it with
      /// the list element, so property writes through them change the stored element.
      /// </summary>
      private App.Certificates.CustomerInfo obj = null;

      /// <summary>
      /// Creates a standalone item with a fresh inner object, which belongs to no list until added.
      /// </summary>
      public PaymentOptions()
      {
         obj = new App.Certificates.CustomerInfo();
      }

      /// <summary>
      /// Adopts an existing inner object by reference, with no copy. This is how list reads expose
      /// stored elements.
      /// </summary>
      internal PaymentOptions(App.Certificates.CustomerInfo obj)
      {
         this.obj = obj;
      }

      /// <summary>
      /// Returns the same inner object, not a copy. PaymentOptionsList stores this value on Add, so
      /// the caller's wrapper and the list then share state.
      /// </summary>
      internal App.Certificates.CustomerInfo Unwrap()
      {
          return obj;
      }

      /// <summary>
      /// DefaultValue only tells designers and serializers which value counts as default; the
      /// starting value comes from the inner object.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      public string CountryCode
      {
         get
         {
            // Every accessor in this class follows this pattern: call the inner object and rethrow
            // its ApiException as InPayPalException, while other exception types pass through
            // unchanged.
            try { return obj.CustomerId(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.U(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string CustomerId
      {
         get
         {
            try { return obj.CustomerName(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.r(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string DisplayName
      {
         get
         {
            try { return obj.CustomerEmail(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.e(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string Email
      {
         get
         {
            try { return obj.CustomerPhone(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.o(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string FirstName
      {
         get
         {
            try { return obj.CustomerCompany(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.b(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string HeaderImageURL
      {
         get
         {
            try { return obj.CustomerStreet(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.v(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string InstitutionId
      {
         get
         {
            try { return obj.CustomerCity(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.M(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string LastName
      {
         get
         {
            try { return obj.CustomerState(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.T(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string MarketingImageURL
      {
         get
         {
            try { return obj.CustomerZip(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.I(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }

      /// <summary>
      /// Disposes the inner object only when it implements IDisposable, then clears the reference.
      /// A second call therefore does nothing, but property access afterwards has no inner object.
      /// Disposing a wrapper obtained from a list disposes the element that list still holds.
      /// </summary>
      public void Dispose()
      {
         if (!(obj == null || !(obj is System.IDisposable)))
         {
            ((System.IDisposable)obj).Dispose();
         }
         obj = null;
      }

      /// <summary>
      /// Copies through the inner object's own Clone, giving an item that is independent of any
      /// list. PaymentOptionsList relies on this in AddRange and Clone.
      /// </summary>
      public object Clone()
      {
         return new PaymentOptions((App.Certificates.CustomerInfo) obj.Clone());
      }

      /// <summary>
      /// Hidden from editor completion. Forwards to the inner object when it supports
      /// IDescriptiveProps, and otherwise returns an empty array.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps()
      {
         if (obj is App.Certificates.IDescriptiveProps)
         {
            return ((App.Certificates.IDescriptiveProps)obj).GetDescriptiveProps();
         }
         return new string[0];
      }

      /// <summary>
      /// Same forwarding rule, falling back to false when the inner object lacks the interface.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool GetShouldSerialize()
      {
         if (obj is App.Certificates.IDescriptiveProps)
         {
            return ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
         }
         return false;
      }
  }

  #endregion

  #region PaymentOptionsList

  /// <summary>
  /// Typed view over an untyped list of CustomerInfo values, following the same wrap-on-read and
  /// unwrap-on-write scheme as ClientDetailsList. Because PaymentOptions shares its inner object,
  /// edits through an item read from this list change the stored element.
  /// </summary>
  public sealed class PaymentOptionsList : System.ICloneable, System.Collections.Generic.IList<PaymentOptions>, System.Collections.IList
  {
      /// <summary>
      /// Shared backing store holding CustomerInfo values or nulls, the result of UnwrapHelper on
      /// each write.
      /// </summary>
      System.Collections.IList m_List = null;
      #region Constructor

      /// <summary>
      /// Guard consulted by every mutator; it is assigned only in the constructor.
      /// </summary>
      bool readOnly = false;
      /// <summary>
      /// Takes the list by reference, so later changes by other holders of that list show through
      /// this wrapper.
      /// </summary>
      internal PaymentOptionsList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #endregion

      #region IList<PaymentOptions> Members

      /// <summary>
      /// Stores value's inner CustomerInfo, so the caller's PaymentOptions and the list share state
      /// afterwards; a later read returns a new wrapper over that same object.
      /// </summary>
      public void Add(PaymentOptions value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// Compares inner CustomerInfo objects, so a different PaymentOptions wrapping the same inner
      /// object is found.
      /// </summary>
      public bool Contains(PaymentOptions value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(PaymentOptions value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, PaymentOptions value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// The bool comes from a Contains check made before the removal, since the non-generic Remove
      /// reports nothing.
      /// </summary>
      public bool Remove(PaymentOptions value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        bool contained = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return contained;
      }

      /// <summary>
      /// Items from the typed enumerator are already PaymentOptions, and Wrap returns them as they
      /// are. Elements that do not fit in the array are skipped without an exception.
      /// </summary>
      public void CopyTo(PaymentOptions[] array, int index)
      {
        System.Collections.IEnumerator enumerator = this.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Hands the static Wrap to the enumerator, so each element is wrapped only when read.
      /// </summary>
      public System.Collections.Generic.IEnumerator<PaymentOptions> GetEnumerator()
      {
        return new PaymentOptionsEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion
      #region IList Members

      /// <summary>
      /// Accepts a PaymentOptions or a raw CustomerInfo; other types fail in Unwrap's cast.
      /// </summary>
      public int Add(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        return m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(object value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// Object-typed indexer with the same wrap/unwrap behaviour as the typed one; the setter also
      /// takes raw CustomerInfo values.
      /// </summary>
      object System.Collections.IList.this[int index]
      {
        get
        {
          return WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }        

      /// <summary>
      /// Returns nothing, so callers who need to know whether anything was removed should use the
      /// typed overload.
      /// </summary>
      public void Remove(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Remove(UnwrapHelper(value));
      }

      /// <summary>
      /// Enumerates the backing list directly and wraps each element, so the target array must
      /// accept PaymentOptions values.
      /// </summary>
      public void CopyTo(System.Array array, int index)
      {
        System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }      

      #endregion

      #region Wrapper Helpers

      /// <summary>
      /// Returns an existing PaymentOptions unchanged. A CustomerInfo gets a new wrapper that
      /// references it rather than copying it.
      /// </summary>
      static object Wrap(object o)
      {
        if (o is PaymentOptions) return o;
        return new PaymentOptions((App.Certificates.CustomerInfo)o);
      }

      /// <summary>
      /// Raw CustomerInfo passes through, and a PaymentOptions gives up its inner object; anything
      /// else throws InvalidCastException.
      /// </summary>
      static object Unwrap(object o)
      {
        if (o is App.Certificates.CustomerInfo) return o;
        return ((PaymentOptions)o).Unwrap();
      }

      /// <summary>
      /// Null slots read back as null.
      /// </summary>
      object WrapHelper(object o)
      {
        return o == null ? null : Wrap(o);
      }

      /// <summary>
      /// Null values are stored and searched for as null instead of failing in Unwrap.
      /// </summary>
      object UnwrapHelper(object o)
      {
        return o == null ? null : Unwrap(o);
      }
      #endregion

      #region IList Members

      public int Count
      {
        get { return m_List.Count; }
      }

      #endregion

      #region ICollection Members

      public bool IsSynchronized
      {
        get { return m_List.IsSynchronized; }
      }

      public object SyncRoot
      {
        get { return m_List.SyncRoot; }
      }

      #endregion

      /// <summary>
      /// Clones each source item before adding it, so the two lists do not share inner CustomerInfo
      /// objects afterwards.
      /// </summary>
      public void AddRange(PaymentOptionsList coll)
      {
        foreach (PaymentOptions item in coll)
          Add((PaymentOptions)item.Clone());
      }

      #region IList Members


      /// <summary>
      /// Clears the shared backing list for all its holders.
      /// </summary>
      public void Clear()
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
      }

      public bool IsFixedSize
      {
        get { return m_List.IsFixedSize; }
      }

      /// <summary>
      /// Only this wrapper's flag; the backing list's own writability is not consulted.
      /// </summary>
      public bool IsReadOnly
      {
        get { return readOnly; }
      }

      public void RemoveAt(int index)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
      }

      #endregion

      #region IList<PaymentOptions> Members

      /// <summary>
      /// Reads return a wrapper sharing the stored CustomerInfo, so setting a property on the
      /// result edits the list element in place without using this setter.
      /// </summary>
      public PaymentOptions this[int index]
      {
        get
        {
          return (PaymentOptions)WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }

      #endregion

      #region IEnumerable Members

      /// <summary>
      /// Non-generic enumeration built on WrappingEnumerator with the same static Wrap.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Builds a new ObjectList of cloned inner objects and keeps the readOnly flag, so edits to
      /// the copy's items do not reach this list.
      /// </summary>
      public object Clone()
      {
        App.Certificates.ObjectList list = new App.Certificates.ObjectList();
        for (int i = 0; i < this.Count; ++i)
        {
            list.Add(UnwrapHelper(this[i].Clone()));
        }
        return new PaymentOptionsList(list, readOnly);
      }

      #endregion
  }

  #endregion

  #region PaymentOptionsEnumerator

  /// <summary>
  /// Wraps each CustomerInfo from the inner enumerator when Current is read; all cursor movement is
  /// delegated.
  /// </summary>
  public class PaymentOptionsEnumerator : System.Collections.Generic.IEnumerator<PaymentOptions>, System.Collections.IEnumerator
  {
      private App.Certificates.WrapFunction Wrap;
      System.Collections.IEnumerator m_Enumerator = null;

      internal PaymentOptionsEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap)
      {
          m_Enumerator = enumerator;
          Wrap = wrap;
      }

      /// <summary>
      /// Null elements bypass the delegate and come out as null.
      /// </summary>
      protected object WrapHelper(object o)
      {
          return o == null ? null : Wrap(o);
      }

      #region IEnumerator<PaymentOptions> Members

      /// <summary>
      /// Each read of Current creates a fresh PaymentOptions, but every one of them shares the same
      /// stored CustomerInfo.
      /// </summary>
      public PaymentOptions Current
      {
          get { return (PaymentOptions)WrapHelper(m_Enumerator.Current); }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
          get { return WrapHelper(m_Enumerator.Current); }
      }

      public bool MoveNext()
      {
          return m_Enumerator.MoveNext();
      }

      public void Reset()
      {
          m_Enumerator.Reset();
      }

      #endregion

      #region IDisposable Members

      /// <summary>
      /// Drops the inner enumerator reference without disposing it; no further calls should be made
      /// on this enumerator.
      /// </summary>
      public void Dispose()
      {
          m_Enumerator = null;
      }

      #endregion
  }

  #endregion

  #region Recipient

  /// <summary>
  /// Expandable in property grids. The class is a thin wrapper whose properties all read and write
  /// one inner PaymentDetails, with ApiException rethrown as InPayPalException.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class Recipient : System.ICloneable, System.IDisposable, App.Certificates.IDescriptiveProps
  {
      /// <summary>
      /// Holds this recipient's state. A Recipient read from a RecipientList shares this object
      /// with the stored element.
      /// </summary>
      private App.Certificates.PaymentDetails obj = null;

      public Recipient()
      {
         obj = new App.Certificates.PaymentDetails();
      }

      /// <summary>
      /// Hands the email and amount strings to the inner object's constructor; any checking of them
      /// happens there.
      /// </summary>
      public Recipient(string email, string amount)
      {
         obj = new App.Certificates.PaymentDetails(email, amount);
      }

      /// <summary>
      /// Same as the two-argument form, also passing the phone number to the inner object.
      /// </summary>
      public Recipient(string email, string amount, string phoneNumber)
      {
         obj = new App.Certificates.PaymentDetails(email, amount, phoneNumber);
      }

      /// <summary>
      /// Adopts an existing inner object by reference, as used by RecipientList.Wrap.
      /// </summary>
      internal Recipient(App.Certificates.PaymentDetails obj)
      {
         this.obj = obj;
      }

      /// <summary>
      /// Returns the shared inner object itself; RecipientList stores this on writes.
      /// </summary>
      internal App.Certificates.PaymentDetails Unwrap()
      {
          return obj;
      }

      [System.ComponentModel.DefaultValue("")]
      public string Amount
      {
         get
         {
            try { return obj.GetDetail(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetDetail(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string Email
      {
         get
         {
            try { return obj.GetLabel(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetLabel(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string InvoiceId
      {
         get
         {
            try { return obj.GetCode(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetCode(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      /// <summary>
      /// The designer default is ptService; this attribute does not set the value, which comes from
      /// the inner object.
      /// </summary>
      [System.ComponentModel.DefaultValue(PaymentTypes.ptService)]
      public PaymentTypes PaymentType
      {
         get
         {
            // Converts the inner int straight to the enum, so an int with no matching PaymentTypes
            // member still converts without error.
            try { return (PaymentTypes)obj.GetPaymentType(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            // Sends the enum's underlying int to the inner object.
            try { obj.SetPaymentType((int)value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      /// <summary>
      /// The designer default is the string "1", unlike the empty-string defaults of the other text
      /// properties; the actual starting value comes from the inner object.
      /// </summary>
      [System.ComponentModel.DefaultValue("1")]
      public string PhoneCountryCode
      {
         get
         {
            try { return obj.GetMessage(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetMessage(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string PhoneExtension
      {
         get
         {
            try { return obj.GetReference(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetReference(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      [System.ComponentModel.DefaultValue("")]
      public string PhoneNumber
      {
         get
         {
            try { return obj.GetNote(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetNote(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }
      /// <summary>
      /// Designer default is false; the actual value is read from the inner object on each get.
      /// </summary>
      [System.ComponentModel.DefaultValue(false)]
      public bool Primary
      {
         get
         {
            try { return obj.IsEnabled(); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
         set
         {
            try { obj.SetEnabled(value); }
            catch(App.Certificates.ApiException e) { throw new InPayPalException(e); }
         }
      }

      /// <summary>
      /// Disposes the inner object when it is IDisposable, then clears it, which also affects any
      /// RecipientList still holding that inner object.
      /// </summary>
      public void Dispose()
      {
         if (!(obj == null || !(obj is System.IDisposable)))
         {
            ((System.IDisposable)obj).Dispose();
         }
         obj = null;
      }

      /// <summary>
      /// Relies on the inner object's Clone for the copy; the new Recipient belongs to no list.
      /// </summary>
      public object Clone()
      {
         return new Recipient((App.Certificates.PaymentDetails) obj.Clone());
      }

      /// <summary>
      /// Returns the inner object's descriptive property names when it supports the interface,
      /// otherwise an empty array.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps()
      {
         if (obj is App.Certificates.IDescriptiveProps)
         {
            return ((App.Certificates.IDescriptiveProps)obj).GetDescriptiveProps();
         }
         return new string[0];
      }

      /// <summary>
      /// False unless the inner object implements IDescriptiveProps and reports true.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool GetShouldSerialize()
      {
         if (obj is App.Certificates.IDescriptiveProps)
         {
            return ((App.Certificates.IDescriptiveProps)obj).GetShouldSerialize();
         }
         return false;
      }
  }

  #endregion

  #region RecipientList

  /// <summary>
  /// Typed view over an untyped list of PaymentDetails values, using the same wrap/unwrap scheme
  /// and read-only guard as the other two lists.
  /// </summary>
  public sealed class RecipientList : System.ICloneable, System.Collections.Generic.IList<Recipient>, System.Collections.IList
  {
      /// <summary>
      /// Shared backing store of PaymentDetails values or nulls.
      /// </summary>
      System.Collections.IList m_List = null;
      #region Constructor

      bool readOnly = false;
      /// <summary>
      /// Keeps the given list by reference together with the read-only choice.
      /// </summary>
      internal RecipientList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #endregion

      #region IList<Recipient> Members

      /// <summary>
      /// Stores the recipient's inner PaymentDetails, which the caller's Recipient continues to
      /// share.
      /// </summary>
      public void Add(Recipient value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// Found when the backing list contains the same inner PaymentDetails, whichever wrapper the
      /// caller passes.
      /// </summary>
      public bool Contains(Recipient value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(Recipient value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, Recipient value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// Presence is checked before removing so the method can report it; with a value that was
      /// never added, the result is false and nothing changes.
      /// </summary>
      public bool Remove(Recipient value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        bool contained = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return contained;
      }

      /// <summary>
      /// Stops copying once index reaches the array length; the already-wrapped items pass through
      /// Wrap unchanged.
      /// </summary>
      public void CopyTo(Recipient[] array, int index)
      {
        System.Collections.IEnumerator enumerator = this.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Each element is wrapped lazily by the enumerator through the static Wrap.
      /// </summary>
      public System.Collections.Generic.IEnumerator<Recipient> GetEnumerator()
      {
        return new RecipientEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion
      #region IList Members

      /// <summary>
      /// Accepts a Recipient or a raw PaymentDetails and returns the backing list's index for it.
      /// </summary>
      public int Add(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        return m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(object value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
      }

      /// <summary>
      /// Object-typed indexer: reads wrap, writes unwrap and respect the read-only flag.
      /// </summary>
      object System.Collections.IList.this[int index]
      {
        get
        {
          return WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }        

      public void Remove(object value)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Remove(UnwrapHelper(value));
      }

      /// <summary>
      /// The target array must accept Recipient values; null slots are copied as null.
      /// </summary>
      public void CopyTo(System.Array array, int index)
      {
        System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(enumerator.Current), index++);
      }      

      #endregion

      #region Wrapper Helpers

      /// <summary>
      /// A Recipient passes through unchanged; a PaymentDetails gets a new Recipient that
      /// references it.
      /// </summary>
      static object Wrap(object o)
      {
        if (o is Recipient) return o;
        return new Recipient((App.Certificates.PaymentDetails)o);
      }

      /// <summary>
      /// Raw PaymentDetails pass through; otherwise a Recipient is required and yields its inner
      /// object.
      /// </summary>
      static object Unwrap(object o)
      {
        if (o is App.Certificates.PaymentDetails) return o;
        return ((Recipient)o).Unwrap();
      }

      object WrapHelper(object o)
      {
        return o == null ? null : Wrap(o);
      }

      /// <summary>
      /// Maps null to null so null entries can be stored and searched for.
      /// </summary>
      object UnwrapHelper(object o)
      {
        return o == null ? null : Unwrap(o);
      }
      #endregion

      #region IList Members

      public int Count
      {
        get { return m_List.Count; }
      }

      #endregion

      #region ICollection Members

      public bool IsSynchronized
      {
        get { return m_List.IsSynchronized; }
      }

      public object SyncRoot
      {
        get { return m_List.SyncRoot; }
      }

      #endregion

      /// <summary>
      /// Clones each Recipient before adding it; a read-only target throws on the first item.
      /// </summary>
      public void AddRange(RecipientList coll)
      {
        foreach (Recipient item in coll)
          Add((Recipient)item.Clone());
      }

      #region IList Members


      /// <summary>
      /// Removes all elements from the shared backing list.
      /// </summary>
      public void Clear()
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
      }

      public bool IsFixedSize
      {
        get { return m_List.IsFixedSize; }
      }

      public bool IsReadOnly
      {
        get { return readOnly; }
      }

      public void RemoveAt(int index)
      {
        if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
      }

      #endregion

      #region IList<Recipient> Members

      /// <summary>
      /// A get returns a Recipient sharing the stored PaymentDetails; a set replaces the element
      /// with the unwrapped value.
      /// </summary>
      public Recipient this[int index]
      {
        get
        {
          return (Recipient)WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
        }
      }

      #endregion

      #region IEnumerable Members

      /// <summary>
      /// Non-generic enumeration via WrappingEnumerator with this list's Wrap.
      /// </summary>
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new App.Certificates.WrappingEnumerator(m_List.GetEnumerator(), new App.Certificates.WrapFunction(Wrap));
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Clones every element into a new ObjectList, so the copy shares no PaymentDetails with this
      /// list, and keeps the readOnly flag.
      /// </summary>
      public object Clone()
      {
        App.Certificates.ObjectList list = new App.Certificates.ObjectList();
        for (int i = 0; i < this.Count; ++i)
        {
            list.Add(UnwrapHelper(this[i].Clone()));
        }
        return new RecipientList(list, readOnly);
      }

      #endregion
  }

  #endregion

  #region RecipientEnumerator

  /// <summary>
  /// Typed enumerator that wraps each PaymentDetails when Current is read and leaves movement to
  /// the inner enumerator.
  /// </summary>
  public class RecipientEnumerator : System.Collections.Generic.IEnumerator<Recipient>, System.Collections.IEnumerator
  {
      private App.Certificates.WrapFunction Wrap;
      System.Collections.IEnumerator m_Enumerator = null;

      internal RecipientEnumerator(System.Collections.IEnumerator enumerator, App.Certificates.WrapFunction wrap)
      {
          m_Enumerator = enumerator;
          Wrap = wrap;
      }

      protected object WrapHelper(object o)
      {
          return o == null ? null : Wrap(o);
      }

      #region IEnumerator<Recipient> Members

      /// <summary>
      /// A new Recipient is built on every read of Current, all sharing the stored PaymentDetails.
      /// </summary>
      public Recipient Current
      {
          get { return (Recipient)WrapHelper(m_Enumerator.Current); }
      }

      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current
      {
          get { return WrapHelper(m_Enumerator.Current); }
      }

      public bool MoveNext()
      {
          return m_Enumerator.MoveNext();
      }

      public void Reset()
      {
          m_Enumerator.Reset();
      }

      #endregion

      #region IDisposable Members

      /// <summary>
      /// Releases the inner enumerator reference only; the inner enumerator is not disposed, and
      /// this enumerator cannot be used afterwards.
      /// </summary>
      public void Dispose()
      {
          m_Enumerator = null;
      }

      #endregion
  }

  #endregion
}
