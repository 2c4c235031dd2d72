/*
 * Builds RSA, DSA and elliptic-curve key objects from key specs and produces their encoded byte
 * forms. It also holds the EC point, curve, prime-field and domain-parameter types those specs
 * carry, a wildcard text matcher, and a socket transport that gathers received bytes into lines
 * and sends outgoing bytes to a stream, a file or the socket. Each key factory checks the concrete
 * spec type, then wraps the spec's values in a nested key class. That class's GetEncoded nests an
 * algorithm part and a key part. On the transport's read side, ReadBuffer and LastText are shared:
 * incoming chunks are appended, a terminator from GetHandshakeKey marks a complete line, and
 * LastText becoming non-null ends a read. Redirected output goes to LocalStream when it is set,
 * otherwise to the file opened by OpenOutputFile.
 */
using System;

namespace App.Certificates {
    /// <summary>
    /// Turns RSA key specs into key objects; the concrete spec type picks the nested key class, and
    /// a spec of the wrong kind raises a plain Exception instead of building a key.
    /// </summary>
    internal sealed class RsaKeyFactory : fd {
      internal RsaKeyFactory()
        : base(null) {
      }

      internal RsaKeyFactory(string name)
         : base(name) {
      }


      /// <summary>
      /// Accepts only fA specs; the new key reads its modulus from Q() and its exponent from F()
      /// once, at construction.
      /// </summary>
      public override fm GeneratePublic(fe spec) {
        if ( !(spec is fA) ) {
          throw new Exception("KeySpec must be an RSA public key spec.");
        }
        return new RsaPublicKey((fA)spec);
      }

      /// <summary>
      /// Only a spec that passes the fQ test gets past the first check, so an fW spec is reached
      /// only if it is also an fQ. Among those, an fW spec gets the CRT key with all eight values
      /// and any other fQ spec gets the two-value key. The fW test must come before the fallback,
      /// or CRT specs would lose their primes and exponents.
      /// </summary>
      public override fN GeneratePrivate(fe spec) {
        if ( !(spec is fQ) ) {
          throw new Exception("KeySpec must be an RSA public key spec.");
        }
        if ( spec is fW ) {
          return new RsaCrtPrivateKey((fW)spec);
        }
        return new RsaPrivateKey((fQ)spec);
      }


      // Nested Classes

      private sealed class RsaPublicKey : fV, fm, ff, fJ {
        private Renderer modulus = null; // BigInteger
        private Renderer publicExponent = null; // BigInteger

        internal RsaPublicKey(fA spec) {
          modulus = spec.Q();
          publicExponent = spec.F();
        }

        public Renderer GetPublicExponent() {
          return publicExponent;
        }

        public Renderer GetModulus() {
          return modulus;
        }

        /// <summary>
        /// Built in three passes, each on a new writer. First comes the algorithm part from the
        /// rsaEncryption object identifier. Next the modulus and public exponent form the key body.
        /// Last, the algorithm part and the key body are joined, with the body carried behind one
        /// leading zero byte.
        /// </summary>
        public byte[] GetEncoded() {
          Yb writer = new Yb();
          writer.T("1.2.840.113549.1.1.1");
          writer.VI();
          byte[] algorithm = writer.VG();
          writer = new Yb();
          // Modulus first, exponent second; swapping these two lines changes the encoded output
          // and what a reader finds in each position.
          writer.K(modulus.B(), 2);
          writer.K(publicExponent.B(), 2);
          writer.Vk();
          byte[] keyBytes = writer.VG();
          // Add a leading padding "zero" to the byte array, "BIT STRING" (3)
          byte[] bitString = new byte[keyBytes.Length + 1];
          // Copying to offset 1 leaves index 0 free for the zero set below; a 140-byte key body
          // gives a 141-byte array.
          Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
          bitString[0] = 0; // padding 0 bytes
          writer = new Yb();
          // The numbers passed here and above, 48, 3 and 2, are the DER tag values for SEQUENCE,
          // BIT STRING and INTEGER, which is the layout of a public key info block.
          writer.K(algorithm, 48);
          writer.K(bitString, 3);
          writer.Vk();
          return writer.VG();
        }


        // Overriding Members

        public override int GetHashCode() {
          return base.GetHashCode();
        }

        /// <summary>
        /// Accepts any fV, not only this class, so another fV implementation with equal modulus and
        /// exponent counts as equal; null and non-fV objects fail the is test and give false.
        /// </summary>
        public override bool Equals(object obj) {
          if ( !(obj is fV) ) {
            return false;
          }
          fV other = (fV)obj;
          if ( !other.GetModulus().Equals((object)modulus) ) {
            return false;
          }
          if ( !other.GetPublicExponent().Equals((object)publicExponent) ) {
            return false;
          }
          return true;
        }
      }

      /// <summary>
      /// Two-value private key holding only the modulus and private exponent, with no primes, so it
      /// cannot be encoded.
      /// </summary>
      private sealed class RsaPrivateKey : ft, fN, ff, fJ {
        private Renderer modulus = null; // BigInteger
        private Renderer privateExponent = null; // BigInteger

        internal RsaPrivateKey(fQ spec) {
          modulus = spec.M();
          privateExponent = spec.T();
        }

        public Renderer GetPrivateExponent() {
          return privateExponent;
        }

        public Renderer GetModulus() {
          return modulus;
        }

        /// <summary>
        /// Always returns null for this key kind, so any caller that needs bytes has to handle a
        /// null result.
        /// </summary>
        public byte[] GetEncoded() {
          return null;
        }


        // Overriding Members

        public override int GetHashCode() {
          return base.GetHashCode();
        }

        /// <summary>
        /// Compares against any ft by modulus, then private exponent, returning false at the first
        /// mismatch; null fails the is test.
        /// </summary>
        public override bool Equals(object obj) {
          if ( !(obj is ft) ) {
            return false;
          }
          ft other = (ft)obj;
          if ( !other.GetModulus().Equals((object)modulus) ) {
            return false;
          }
          if ( !other.GetPrivateExponent().Equals((object)privateExponent) ) {
            return false;
          }
          return true;
        }
      }

      /// <summary>
      /// Private key holding all eight values from an fW spec; every accessor returns the reference
      /// stored at construction.
      /// </summary>
      private sealed class RsaCrtPrivateKey : fk, ft, fN, ff, fJ {
        private Renderer modulus = null; // BigInteger
        private Renderer publicExponent = null; // BigInteger
        private Renderer privateExponent = null; // BigInteger
        private Renderer primeP = null; // BigInteger
        private Renderer primeQ = null; // BigInteger
        private Renderer primeExponentP = null; // BigInteger
        private Renderer primeExponentQ = null; // BigInteger
        private Renderer crtCoefficient = null; // BigInteger

        internal RsaCrtPrivateKey(fW spec) {
          modulus = spec.M();
          publicExponent = spec.T();
          privateExponent = spec.v();
          primeP = spec.h();
          primeQ = spec.w();
          primeExponentP = spec.G();
          primeExponentQ = spec.y();
          crtCoefficient = spec.k();
        }

        public Renderer GetPrivateExponent() {
          return privateExponent;
        }

        public Renderer GetPrimeP() {
          return primeP;
        }

        public Renderer GetPrimeQ() {
          return primeQ;
        }

        public Renderer GetPrimeExponentP() {
          return primeExponentP;
        }

        public Renderer GetPrimeExponentQ() {
          return primeExponentQ;
        }

        public Renderer GetCrtCoefficient() {
          return crtCoefficient;
        }

        public Renderer GetPublicExponent() {
          return publicExponent;
        }

        public Renderer GetModulus() {
          return modulus;
        }

        /// <summary>
        /// The key body starts with the value 0 passed to b. It is followed by modulus, private
        /// exponent, public exponent, both primes, both prime exponents and the coefficient, in
        /// that fixed order. The outer block again starts with 0, then the algorithm part with 48,
        /// then the whole body with 4, with no padding byte.
        /// </summary>
        public byte[] GetEncoded() {
          Yb writer = new Yb();
          writer.T("1.2.840.113549.1.1.1");
          writer.VI();
          byte[] algorithm = writer.VG();
          writer = new Yb();
          writer.b(0);
          writer.K(modulus.B(), 2);
          writer.K(privateExponent.B(), 2);
          writer.K(publicExponent.B(), 2);
          writer.K(primeP.B(), 2);
          writer.K(primeQ.B(), 2);
          writer.K(primeExponentP.B(), 2);
          writer.K(primeExponentQ.B(), 2);
          writer.K(crtCoefficient.B(), 2);
          writer.Vk();
          byte[] keyBytes = writer.VG();
          writer = new Yb();
          writer.b(0);
          writer.K(algorithm, 48);
          writer.K(keyBytes, 4);
          writer.Vk();
          return writer.VG();
        }


        // Overriding Members

        public override int GetHashCode() {
          return base.GetHashCode();
        }

        /// <summary>
        /// All eight values are checked against any fk in the order listed, and the first mismatch
        /// returns false, so two keys are equal only when every value matches.
        /// </summary>
        public override bool Equals(object obj) {
          if ( !(obj is fk) ) {
            return false;
          }
          fk other = (fk)obj;
          if ( !other.GetModulus().Equals((object)modulus) ) {
            return false;
          }
          if ( !other.GetPrivateExponent().Equals((object)privateExponent) ) {
            return false;
          }
          if ( !other.GetPublicExponent().Equals((object)publicExponent) ) {
            return false;
          }
          if ( !other.GetPrimeP().Equals((object)primeP) ) {
            return false;
          }
          if ( !other.GetPrimeQ().Equals((object)primeQ) ) {
            return false;
          }
          if ( !other.GetPrimeExponentP().Equals((object)primeExponentP) ) {
            return false;
          }
          if ( !other.GetPrimeExponentQ().Equals((object)primeExponentQ) ) {
            return false;
          }
          if ( !other.GetCrtCoefficient().Equals((object)crtCoefficient) ) {
            return false;
          }
          return true;
        }
      }
    }

	/// <summary>
	/// Plain holder for four values kept in constructor order: prime, subprime, generator, public
	/// value. Nothing is checked, so nulls are stored as given.
	/// </summary>
	internal sealed class DsaParameters : fe {
        private Renderer prime = null; // BigInteger
        private Renderer subPrime = null; // BigInteger
        private Renderer generator = null; // BigInteger
        private Renderer publicValue = null; // BigInteger

        public DsaParameters(Renderer first, Renderer second, Renderer third, Renderer fourth) {
            prime = first;
            subPrime = second;
            generator = third;
            publicValue = fourth;
        }

        public Renderer GetPrime() {
            return prime;
        }

        public Renderer GetSubPrime() {
            return subPrime;
        }

        public Renderer GetGenerator() {
            return generator;
        }

        public Renderer GetPublicValue() {
            return publicValue;
        }
	}


	/// <summary>
	/// Same shape as DsaParameters but with a private value as its fourth entry; no checks on any
	/// argument.
	/// </summary>
	internal sealed class DsaPrivateKeySpec : fe {
        private Renderer prime = null; // BigInteger
        private Renderer subPrime = null; // BigInteger
        private Renderer generator = null; // BigInteger
        private Renderer privateValue = null; // BigInteger

        public DsaPrivateKeySpec(Renderer first, Renderer second, Renderer third, Renderer fourth) {
            prime = first;
            subPrime = second;
            generator = third;
            privateValue = fourth;
        }

        public Renderer GetPrime() {
            return prime;
        }

        public Renderer GetSubPrime() {
            return subPrime;
        }

        public Renderer GetGenerator() {
            return generator;
        }

        public Renderer GetPrivateValue() {
            return privateValue;
        }
	}


	/// <summary>
	/// Accepts only the concrete DsaParameters and DsaPrivateKeySpec classes, not interfaces, so
	/// any other fe spec raises an Exception.
	/// </summary>
	internal sealed class DsaKeyFactory : fd {
      internal DsaKeyFactory()
        : base(null) {
      }

      internal DsaKeyFactory(string name)
         : base(name) {
      }


      public override fm GeneratePublic(fe spec) {
        if ( !(spec is DsaParameters) ) {
          throw new Exception("KeySpec must be a DSA public key spec.");
        }
        return new DsaPublicKey((DsaParameters)spec);
      }

      public override fN GeneratePrivate(fe spec) {
        if ( !(spec is DsaPrivateKeySpec) ) {
          throw new Exception("KeySpec must be a DSA public key spec.");
        }
        return new DsaPrivateKey((DsaPrivateKeySpec)spec);
      }


      // Nested Classes

      private sealed class DsaDomainParams : mr {
        private Renderer prime = null; // BigInteger
        private Renderer subPrime = null; // BigInteger
        private Renderer generator = null; // BigInteger

        /// <summary>
        /// Keeps the three domain values in the order given, with no null checks.
        /// </summary>
        internal DsaDomainParams(Renderer primeValue, Renderer subPrimeValue, Renderer generatorValue) {
          prime = primeValue;
          subPrime = subPrimeValue;
          generator = generatorValue;
        }

        public Renderer GetPrime() {
          return prime;
        }

        public Renderer GetSubPrime() {
          return subPrime;
        }

        public Renderer GetGenerator() {
          return generator;
        }
      }

      /// <summary>
      /// Public DSA key whose GetParams and GetPublicValue return what the constructor stored;
      /// GetEncoded reads domain values only through GetParams.
      /// </summary>
      private sealed class DsaPublicKey : mi, mh, fm, ff {
        private Renderer publicValue = null; // BigInteger
        private mr parameters = null; // DSAParameters

        internal DsaPublicKey(DsaParameters spec) {
          publicValue = spec.GetPrime();
          parameters = new DsaDomainParams(spec.GetSubPrime(), spec.GetGenerator(), spec.GetPublicValue());
        }

        public Renderer GetPublicValue() {
          return publicValue;
        }

        public mr GetParams() {
          return parameters;
        }

        /// <summary>
        /// Built in stages. The three domain values from GetParams, in prime, subprime, generator
        /// order, form one block. The DSA object identifier plus that block with 48 form the
        /// algorithm part. The public value forms the key part, copied into an array one byte
        /// longer starting at offset 1. Finally the algorithm part and that array are joined.
        /// </summary>
        public byte[] GetEncoded() {
          Yb writer = new Yb();
          writer.K(parameters.GetPrime().B(), 2);
          writer.K(parameters.GetSubPrime().B(), 2);
          writer.K(parameters.GetGenerator().B(), 2);
          byte[] domainBytes = writer.VG();
          writer = new Yb();
          writer.T("1.2.840.10040.4.1");
          writer.K(domainBytes, 48);
          byte[] algorithm = writer.VG();
          writer = new Yb();
          writer.K(publicValue.B(), 2);
          byte[] keyBytes = writer.VG();
          byte[] bitString = new byte[keyBytes.Length + 1];
          Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
          keyBytes[0] = 0;
          writer = new Yb();
          writer.K(algorithm, 48);
          writer.K(bitString, 3);
          writer.Vk();
          return writer.VG();
        }


        // Overriding Members

        public override int GetHashCode() {
          return base.GetHashCode();
        }

        /// <summary>
        /// Compares against any mi, checking the three domain values from both sides' GetParams
        /// first and the public value last; any mismatch gives false.
        /// </summary>
        public override bool Equals(object obj) {
          if ( !(obj is mi) ) {
            return false;
          }
          mi other = (mi)obj;
          mr otherParams = other.GetParams();
          if ( !otherParams.GetPrime().Equals((object)parameters.GetPrime()) ) {
            return false;
          }
          if ( !otherParams.GetSubPrime().Equals((object)parameters.GetSubPrime()) ) {
            return false;
          }
          if ( !otherParams.GetGenerator().Equals((object)parameters.GetGenerator()) ) {
            return false;
          }
          if ( !other.GetPublicValue().Equals((object)publicValue) ) {
            return false;
          }
          return true;
        }
      }

      /// <summary>
      /// Private DSA key; its encoding and equality follow the public key's shape with the private
      /// value in place of the public one.
      /// </summary>
      private sealed class DsaPrivateKey : mb, mh, fN, ff {
        private Renderer privateValue = null; // BigInteger
        private mr parameters = null; // DSAParameters

        internal DsaPrivateKey(DsaPrivateKeySpec spec) {
          privateValue = spec.GetPrime();
          parameters = new DsaDomainParams(spec.GetSubPrime(), spec.GetGenerator(), spec.GetPrivateValue());
        }

        public Renderer GetPrivateValue() {
          return privateValue;
        }

        public mr GetParams() {
          return parameters;
        }

        /// <summary>
        /// Same domain block and algorithm part as the public key. The outer block, though, starts
        /// with the value 0, and the private value's bytes go in with 4 directly, with no extra
        /// leading byte.
        /// </summary>
        public byte[] GetEncoded() {
          Yb writer = new Yb();
          writer.K(parameters.GetPrime().B(), 2);
          writer.K(parameters.GetSubPrime().B(), 2);
          writer.K(parameters.GetGenerator().B(), 2);
          byte[] domainBytes = writer.VG();
          writer = new Yb();
          writer.T("1.2.840.10040.4.1");
          writer.K(domainBytes, 48);
          byte[] algorithm = writer.VG();
          writer = new Yb();
          writer.K(privateValue.B(), 2);
          byte[] keyBytes = writer.VG();
          writer = new Yb();
          writer.b(0);
          writer.K(algorithm, 48);
          writer.K(keyBytes, 4);
          writer.Vk();
          return writer.VG();
        }


        // Overriding Members

        public override int GetHashCode() {
          return base.GetHashCode();
        }

        /// <summary>
        /// Equal only to an mb whose three domain values and private value all match, checked in
        /// that order.
        /// </summary>
        public override bool Equals(object obj) {
          if ( !(obj is mb) ) {
            return false;
          }
          mb other = (mb)obj;
          mr otherParams = other.GetParams();
          if ( !otherParams.GetPrime().Equals((object)parameters.GetPrime()) ) {
            return false;
          }
          if ( !otherParams.GetSubPrime().Equals((object)parameters.GetSubPrime()) ) {
            return false;
          }
          if ( !otherParams.GetGenerator().Equals((object)parameters.GetGenerator()) ) {
            return false;
          }
          if ( !other.GetPrivateValue().Equals((object)privateValue) ) {
            return false;
          }
          return true;
        }
      }
    }


	/// <summary>
	/// Point with two affine coordinates. The private constructor, used only for PointInfinity, is
	/// the one path that leaves them null, so every other instance has non-null x and y.
	/// </summary>
	internal sealed class EcPoint {
        private Renderer x = null; // BigInteger
        private Renderer y = null; // BigInteger

        private EcPoint() {
            x = y = null;
        }

        /// <summary>
        /// Construct an ECPoint from x and y coordinates.
        /// </summary>
        /// <param name="affineX">The affine x-coordinate.</param>
        /// <param name="affineY">The affine y-coordinate.</param>
        public EcPoint(Renderer affineX, Renderer affineY) {
            if ( affineX == null || affineY == null ) {
                throw new NullReferenceException("Affine coordinate x or y is null");
            }
            x = affineX;
            y = affineY;
        }

        /// <summary>
        /// Returns the affine x-coordinate.
        /// </summary>
        public Renderer GetX() {
            return x;
        }

        /// <summary>
        /// Returns the affine y-coordinate.
        /// </summary>
        public Renderer GetY() {
            return y;
        }

        /// <summary>
        /// Null gives false and the same reference gives true before anything else, so
        /// PointInfinity equals only itself. The PointInfinity check then keeps its null
        /// coordinates from being reached below. Otherwise the exact type must match and both
        /// coordinates are compared with Renderer.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            if ( ReferenceEquals(null, obj) ) {
                return false;
            }
            if ( ReferenceEquals(this, obj) ) {
                return true;
            }
            if ( ReferenceEquals(this, PointInfinity) ) {
                return false;
            }
            if( obj.GetType() != GetType() ) {
                return false;
            }
            return x.Equals(((EcPoint)obj).x) && y.Equals(((EcPoint)obj).y);
        }

        /// <summary>
        /// Equals(PointInfinity) is true only for that instance, so it alone hashes to 0; other
        /// points mix the hashes of both coordinates.
        /// </summary>
        public override int GetHashCode() {
            if ( Equals(PointInfinity) ) {
                return 0;
            }
            return ( x.GetHashCode() << 5 + y.GetHashCode() );
        }

		/// <summary>
		/// Shared point at infinity; comparisons against it rely on reference identity, so a new
		/// point can never stand in for it.
		/// </summary>
		public static readonly EcPoint PointInfinity = new EcPoint();
	}

	/// <summary>
	/// Bundle of curve, base point, order and cofactor; every check runs before any field is set,
	/// so a bad argument aborts construction rather than leaving some fields filled.
	/// </summary>
	internal sealed class EcDomainParams {
		private EcCurve curve = null; // ECCurve
		private EcPoint generator = null; // ECPoint
		private Renderer order = null; // BigInteger
		private int cofactor = 0;

		/**
		 * Constructs an elliptic curve domain parameters structure.
		 * 
		 * @param curve
		 *            Curve
		 * @param g
		 *            Base point
		 * @param n
		 *            Order of the base point
		 * @param h
		 *            The cofactor of the elliptic curve domain parameters
		 * @exception NullPointerException
		 * @exception IllegalArgumentException
		 */
        public EcDomainParams(EcCurve curveValue, EcPoint g, Renderer n, int h) {
            if ( curveValue == null ) {
                throw new NullReferenceException("Curve is null");
            }
            if ( g == null ) {
                throw new NullReferenceException("G is null");
            }
            if ( n == null ) {
                throw new NullReferenceException("N is null");
            }
            // The order must give 1 from F(), the case the message calls positive; any other
            // result throws ArgumentException.
            if ( n.F() != 1 ) {
                throw new ArgumentException("N is not positive");
            }
            // The cofactor must be at least 1; 0 or any negative value throws.
            if ( h <= 0 ) {
                throw new ArgumentException("H is not positive");
            }
            curve = curveValue;
            generator = g;
            order = n;
            cofactor = h;
        }

		/**
		 * Returns the Curve.
		 * 
		 * @return Curve
		 */
        public EcCurve GetCurve() {
            return curve;
        }

		/**
		 * Returns the base point.
		 * 
		 * @return Base point
		 */
        public EcPoint GetGenerator() {
            return generator;
        }

		/**
		 * Returns the order of the base point.
		 * 
		 * @return Order of the base point
		 */
        public Renderer GetOrder() {
            return order;
        }
	}

	/// <summary>
	/// Public-key spec pairing a point W with domain parameters; both are required and W may not be
	/// the point at infinity.
	/// </summary>
	internal sealed class EcPublicKeySpec : fe {
        private EcPoint point = null;
        private EcDomainParams parameters = null;

        /// <summary>
        /// Construct a ECPublicKeySpec with the given public key w and domain
        /// parameters params.
        /// </summary>
        /// <param name="w">The public point W.</param>
        /// <param name="domainParams">The EC domain parameters.</param>
        public EcPublicKeySpec(EcPoint w, EcDomainParams domainParams) {
            if ( w == null ) throw new NullReferenceException("W is null");
            if ( domainParams == null ) throw new NullReferenceException("Params is null");
            // Only the PointInfinity instance itself fails here, because EcPoint.Equals reports it
            // equal only by reference; an ordinary point never compares equal to it.
            if ( w.Equals(EcPoint.PointInfinity) ) throw new ArgumentException("W is ECPoint.POINT_INFINITY");
			point = w;
			parameters = domainParams;
		}

        /// <summary>
        /// Returns the public point W.
        /// </summary>
        public EcPoint GetPoint() {
            return point;
        }

        /// <summary>
        /// Returns the domain parameters.
        /// </summary>
        public EcDomainParams GetParams() {
            return parameters;
        }
	}

	/// <summary>
	/// Only nulls are rejected here; the private value is not checked against the curve order or
	/// any range.
	/// </summary>
	internal sealed class EcPrivateKeySpec : fe {
        private Renderer value = null; // BigInteger
        private EcDomainParams parameters = null;

        /// <summary>
        /// Construct a ECPrivateKeySpec with the given private value S and domain
        /// parameters params.
        /// </summary>
        /// <param name="s">The EC private value S.</param>
        /// <param name="domainParams">The EC domain parameters.</param>
        public EcPrivateKeySpec(Renderer s, EcDomainParams domainParams) {
            if( s == null ) throw new NullReferenceException("S is null");
            if ( domainParams == null ) throw new NullReferenceException("Params is null");
            value = s;
            parameters = domainParams;
		}

        /// <summary>
        /// Returns the private value S.
        /// </summary>
        public Renderer GetValue() {
            return value;
        }

        /// <summary>
        /// Returns the domain parameters.
        /// </summary>
        public EcDomainParams GetParams() {
            return parameters;
        }
	}


	internal sealed class EcCurve {
        private mN field = null;
        private Renderer coefficientA = null; // BigInteger
        private Renderer coefficientB = null; // BigInteger
        private byte[] seed = null;

        /// <summary>
        /// Null checks run first, then both coefficients go through CheckCoefficient, which only
        /// tests anything when the field is an EcPrimeField. The seed is optional and the field
        /// stays null when none is passed.
        /// </summary>
        public EcCurve(mN curveField, Renderer first, Renderer second, byte[] seedBytes) {
            if ( curveField == null ) {
                throw new NullReferenceException("field is null");
            }
            if ( first == null ) {
                throw new NullReferenceException("first coefficient is null");
            }
            if ( second == null ) {
                throw new NullReferenceException("second coefficient is null");
            }
            CheckCoefficient(curveField, first, "first coefficient");
            CheckCoefficient(curveField, second, "second coefficient");
            field = curveField;
            coefficientA = first;
            coefficientB = second;
            if ( seedBytes != null ) {
                seed = UrlEncoder.pH(seedBytes);
            }
        }

        public mN GetField() {
            return field;
        }

        public Renderer GetCoefficientA() {
            return coefficientA;
        }

        public Renderer GetCoefficientB() {
            return coefficientB;
        }

        /// <summary>
        /// A curve built without a seed returns null here, so callers must handle a missing seed.
        /// </summary>
        public byte[] GetSeed() {
            return ( seed == null ) ? null : UrlEncoder.pH(seed);
        }

        /// <summary>
        /// Field, both coefficients and seed must all match. Two null seeds count as equal, a null
        /// and a non-null seed do not, and two non-null seeds are compared element by element with
        /// SequenceEqual.
        /// </summary>
        public override bool Equals(object obj) {
            if ( ReferenceEquals(null, obj) ) {
                return false;
            }
            if ( ReferenceEquals(this, obj) ) {
                return true;
            }
            if( obj.GetType() != GetType() ) {
                return false;
            }
            EcCurve other = (EcCurve)obj;
            if ( !field.Equals(other.field) ) {
                return false;
            }
            if ( !coefficientA.Equals(other.coefficientA) ) {
                return false;
            }
            if ( !coefficientB.Equals(other.coefficientB) ) {
                return false;
            }
            if ( !( seed == null ? other.seed == null : other.seed != null && System.Linq.Enumerable.SequenceEqual(seed, other.seed) ) ) {
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            // The seed adds only its length, e.g. 20 for a 20-byte seed, so curves that differ
            // only in seed content can share a hash while Equals still tells them apart.
            return ( field.GetHashCode() << 6 ) + ( coefficientA.GetHashCode() << 4 ) + ( coefficientB.GetHashCode() << 2 ) + ( ( seed == null ) ? 0 : seed.Length );
        }

        /// <summary>
        /// For prime fields, a coefficient is rejected unless prime.aL(coefficient) is 1 (reported
        /// as too large), and also when its F() is below 0 (reported as negative). Other field
        /// types pass unchecked. The label fills the message, e.g. "second coefficient is too
        /// large".
        /// </summary>
        private static void CheckCoefficient(mN curveField, Renderer coefficient, string label) {
            if ( curveField is EcPrimeField ) {
                Renderer prime = ((EcPrimeField)curveField).GetPrime();
                if ( prime.aL(coefficient) != 1 ) {
                    throw new ArgumentException(label + " is too large");
                }
                if ( coefficient.F() < 0 ) {
                    throw new ArgumentException(label + " is negative");
                }
            }
        }
	}


	/// <summary>
	/// Field given by one prime that must be non-null and give 1 from F(); equality and hash depend
	/// only on that prime.
	/// </summary>
	internal sealed class EcPrimeField : mN {
        private Renderer prime = null; // BigInteger

        public EcPrimeField(Renderer p) {
            if ( p == null ) throw new NullReferenceException("P is null");
            if ( p.F() != 1 ) throw new ArgumentException("P is not positive");
            prime = p;
        }

        public int GetFieldSize() {
            return prime.s();
        }

        public Renderer GetPrime() {
            return prime;
        }

        public override bool Equals(object obj) {
            if ( ReferenceEquals(null, obj) ) {
                return false;
            }
            if ( ReferenceEquals(this, obj) ) {
                return true;
            }
            if( obj.GetType() != GetType() ) {
                return false;
            }
            return prime.Equals(((EcPrimeField)obj).prime);
        }

        public override int GetHashCode() {
            return prime.GetHashCode();
        }
	}


	/// <summary>
	/// Accepts only the concrete EcPublicKeySpec and EcPrivateKeySpec classes; any other fe spec
	/// raises an Exception.
	/// </summary>
	internal sealed class EcKeyFactory : fd {
      internal EcKeyFactory()
        : base(null) {
      }

      internal EcKeyFactory(string name)
         : base(name) {
      }


      public override fm GeneratePublic(fe spec) {
        if ( !(spec is EcPublicKeySpec) ) {
          throw new Exception("KeySpec must be an EC public key spec.");
        }
        return new EcPublicKey((EcPublicKeySpec)spec);
      }

      public override fN GeneratePrivate(fe spec) {
        if ( !(spec is EcPrivateKeySpec) ) {
          throw new Exception("KeySpec must be an EC public key spec.");
        }
        return new EcPrivateKey((EcPrivateKeySpec)spec);
      }


      // Nested Classes

      private sealed class EcPublicKey : mY, fm, ff, mg {
        private EcDomainParams parameters = null; // ECParameterSpec
        private EcPoint point = null; // ECPoint

        internal EcPublicKey(EcPublicKeySpec spec) {
          parameters = spec.GetParams();
          point = spec.GetPoint();
        }

        public EcDomainParams GetParams() {
          return parameters;
        }

        public EcPoint GetPoint() {
          return point;
        }

        /// <summary>
        /// The curve number from YQ.A is computed once and used twice. It picks the curve
        /// identifier placed after the EC object identifier, and it goes into YQ.D with the point's
        /// x and y. Unlike the RSA and DSA public keys, no zero byte is prepended here; YQ.D's
        /// bytes are passed in as they are with 3.
        /// </summary>
        public byte[] GetEncoded() {
          Yb writer = new Yb();
          writer.T("1.2.840.10045.2.1");
          int curveId = YQ.A(parameters);
          writer.T(br.U(curveId));
          byte[] algorithm = writer.VG();
          writer = new Yb();
          writer.K(algorithm, 48);
          writer.K(YQ.D(point.GetX().B(), point.GetY().B(), curveId), 3);
          writer.Vk();
          return writer.VG();
        }


        // Overriding Members

        public override int GetHashCode() {
    	  return parameters.GetHashCode() << 5 + point.GetHashCode();
        }

        /// <summary>
        /// The exact type must match. EcDomainParams does not override Equals, so the params test
        /// compares references: two keys are equal only when they share the same EcDomainParams
        /// instance and equal points, even if separate parameter objects hold the same values.
        /// </summary>
        public override bool Equals(object obj) {
          if(ReferenceEquals(null, obj)) {
            return false;
          }
          if(ReferenceEquals(this, obj)) {
            return true;
          }
          if(obj.GetType() != GetType()) {
            return false;
          }
          mY other = (mY)obj;
          if ( !other.GetParams().Equals((object)parameters) ) {
            return false;
          }
          if ( !other.GetPoint().Equals((object)point) ) {
            return false;
          }
          return true;
        }
      }

      private sealed class EcPrivateKey : mc, fN, ff, mg {
        private EcDomainParams parameters = null; // ECParameterSpec
        private Renderer value = null; // BigInteger

        internal EcPrivateKey(EcPrivateKeySpec spec) {
          parameters = spec.GetParams();
          value = spec.GetValue();
        }

        public EcDomainParams GetParams() {
          return parameters;
        }

        public Renderer GetValue() {
          return value;
        }

        /// <summary>
        /// Always returns null for EC private keys, so callers that need encoded bytes must handle
        /// null.
        /// </summary>
        public byte[] GetEncoded() {
          return null;
        }


        // Overriding Members

        public override int GetHashCode() {
    	  return parameters.GetHashCode() << 5 + value.GetHashCode();
        }

        /// <summary>
        /// Same rule as the public key: the exact type must match, the parameters must be the same
        /// instance, and the private values must be equal.
        /// </summary>
        public override bool Equals(object obj) {
          if(ReferenceEquals(null, obj)) {
            return false;
          }
          if(ReferenceEquals(this, obj)) {
            return true;
          }
          if(obj.GetType() != GetType()) {
            return false;
          }
          mc other = (mc)obj;
          if ( !other.GetParams().Equals((object)parameters) ) {
            return false;
          }
          if ( !other.GetValue().Equals((object)value) ) {
            return false;
          }
          return true;
        }
      }
	}


	/// <summary>
	/// Glob-style matcher: '*' matches any run of characters including none, '?' matches exactly
	/// one, '[...]' matches one character from a set of single characters and ranges, and a
	/// backslash makes the next character literal.
	/// </summary>
	internal sealed class WildcardMatcher {

		/// <summary>
		/// Both strings are dereferenced by ToCharArray, so null text or a null pattern throws
		/// NullReferenceException.
		/// </summary>
		public static bool Match(string text, string pattern, bool ignoreCase) {
			return MatchChars(text.ToCharArray(), 0, pattern.ToCharArray(), 0, ignoreCase);
		}

		/// <summary>
		/// Walks both arrays in a loop and recurses only for '*', trying the rest of the pattern
		/// from each text position. Example: "abc" against "a*c": 'a' matches, then '*' tries "c"
		/// against "bc" (fails at 'b') and then against "c" (matches, both ends reached).
		/// </summary>
		public static bool MatchChars(char[] text, int textIndex, char[] pattern, int patternIndex, bool ignoreCase) {
			char textChar;
			char rangeEnd;
			char patternChar;

			while ( true ) {
				// Pattern used up: the match holds only if the text is used up too, so "ab" does
				// not match "abc".
				if ( pattern.Length == patternIndex ) {
					return ( text.Length == textIndex ) ? true : false;
				}

				// Text used up: only a '*' can still succeed, because it may match nothing; any
				// other pattern character needs one more text character.
				if ( text.Length == textIndex && pattern[patternIndex] != '*' ) {
					return false;
				}

				if ( pattern[patternIndex] == '*' ) {
					patternIndex++;
					// A trailing '*' matches whatever text is left, so "ab*" matches "ab" and
					// "abxyz" without trying any positions.
					if ( pattern.Length == patternIndex ) {
						return true;
					}

					while ( true ) {
						if ( MatchChars(text, textIndex, pattern, patternIndex, ignoreCase) ) {
							return true;
						}

						// The loop tries every start, including the end of the text, where the
						// rest of the pattern must match an empty remainder; after that position
						// it gives up.
						if ( text.Length == textIndex ) {
							return false;
						}

						textIndex++;
					}
				} else if ( pattern[patternIndex] == '?' ) {
					patternIndex++;
					textIndex++;
				} else if ( pattern[patternIndex] == '[' ) {
					patternIndex++;

					while ( true ) {
						if ( pattern[patternIndex] == ']' || pattern.Length == patternIndex ) {
							return false;
						}

						if ( pattern[patternIndex] == text[textIndex] ) {
							break;
						}

						if ( pattern[patternIndex + 1] == '-' ) {
							if ( pattern.Length <= patternIndex + 2 ) {
								return false;
							}

							rangeEnd = pattern[patternIndex + 2];
							if ( pattern[patternIndex] <= text[textIndex] && rangeEnd >= text[textIndex] ) {
								break;
							}

							if ( pattern[patternIndex] >= text[textIndex] && rangeEnd <= text[textIndex] ) {
								break;
							}

							// Steps over the '-' and the range end; with the increment below, this
							// moves past all three characters of the range.
							patternIndex += 2;
						}

						patternIndex++;
					}

					// Moves on to the closing ']' so that, whichever member matched, the pattern
					// continues after the set and the text after one character.
					while ( pattern[patternIndex] != ']' ) {
						if ( pattern.Length == patternIndex ) {
							patternIndex--;
							break;
						}

						patternIndex++;
					}

					patternIndex++;
					textIndex++;
				} else {
					// A lone backslash at the end of the pattern makes the match fail; otherwise
					// the escaped character is compared literally, so "\*" matches only '*'.
					if ( pattern[patternIndex] == '\\' ) {
						patternIndex++;
						if ( pattern.Length == patternIndex ) {
							return false;
						}
					}

					patternChar = pattern[patternIndex];
					textChar = text[textIndex];
					// Both sides are folded with char.ToUpper, which follows the current culture.
					if ( ignoreCase ) {
						patternChar = char.ToUpper(patternChar);
						textChar = char.ToUpper(textChar);
					}

					if ( patternChar != textChar ) {
						return false;
					}

					patternIndex++;
					textIndex++;
				}
			}
		}
	}

	/// <summary>
	/// Transport that reads received bytes into lines and routes outgoing bytes. A read is finished
	/// once LastText is set. A write goes to a given stream when one is supplied and through
	/// SendChunkedRange otherwise, and bulk output can be sent to LocalStream or a file.
	/// </summary>
	internal class BufferedTransport : ProxySocket {

		// Fields

        protected internal ByteBuffer ReadBuffer = new ByteBuffer();

		/// <summary>
		/// The most recently completed line. It is reset to null before each read and set by
		/// TryReadLine or NotifyDataReceived, so a non-null value tells the read loops a line is
		/// ready.
		/// </summary>
		protected internal string LastText = null;

		protected internal CsvReader SourceStream = null;

        /// <summary>
        /// Used for sizing only when SourceStream is null; empty or null means no file source.
        /// </summary>
        protected internal string SourcePath = "";

        protected internal string FileName = "";

        /// <summary>
        /// Decides what OpenOutputFile does on an IOException: 0 throws, 1 passes the error to P
        /// and continues, any other value continues silently.
        /// </summary>
        protected internal int ErrorMode = 0;

        /// <summary>
        /// Takes priority over the output file in WriteToOutputs; SetFileName clears it whenever a
        /// non-empty name is set.
        /// </summary>
        protected internal CsvReader LocalStream = null;

        private sX outputFile = null;

        /// <summary>
        /// Running total added to by NotifyTunnelData and passed to OnChunk as the position.
        /// </summary>
        internal long BytesTotal = 0L;

        protected internal Nm[] Slots = new Nm[] { new Nm(), new Nm() };

        protected internal int Timeout;

        /// <summary>
        /// Compared with GetRemotePort in ComputeStatus when no proxy type has been set.
        /// </summary>
        internal int SuccessCode = 0;


        // Methods

        internal BufferedTransport(object owner, object context)
            : this(owner, (System.Net.Sockets.Socket)null, context) {
        }

        internal BufferedTransport(object owner, System.Net.Sockets.Socket socket, object context)
            : base(owner, socket, context) {
            ApplyBlocking(60);
            ((ApiClientBase)this).C(true);
        }

        /// <summary>
        /// A non-zero GetProxyType result is kept as is. For 0, the type becomes 2 when the remote
        /// port equals SuccessCode and 1 otherwise, e.g. with SuccessCode 5000 and remote port 5000
        /// it becomes 2.
        /// </summary>
        internal override void ComputeStatus() {
            effectiveProxyType = GetProxyType();
            if (effectiveProxyType == 0) {
                effectiveProxyType = GetRemotePort() == SuccessCode ? 2 : 1;
            }
        }

        public virtual void SetTimeout(int value) {
            Timeout = value;
        }

        /// <summary>
        /// Returns the current FileName and changes no state.
        /// </summary>
        public string ClearEventHandlers() {
            return FileName;
        }

        /// <summary>
        /// The value is run through UrlEncoder.R before being stored. A non-empty result drops
        /// LocalStream so file output takes over, while an empty one leaves any stream in place.
        /// </summary>
        public void SetFileName(string value) {
            FileName = UrlEncoder.R(value);
            if (FileName.Length != 0) {
                LocalStream = null;
            }
        }

        internal void GetNegotiatedCipher() {
            ResetHandshake();
            handshakeState = 1;
        }

        internal void WriteString(string text, int mode) {
            this.WriteWithMode(TimeSource.k(text), mode);
        }

        internal void SetNegotiatedCipher(string text) {
            WriteTextWith(text, null);
        }

        internal void WriteTextWith(string text, CsvReader stream) {
            this.WriteBytesWith(TimeSource.k(text), 1, stream);
        }

        /// <summary>
        /// Mode 1 is the value for which WriteRange skips NotifyTunnelData on the stream path; with
        /// no stream the bytes go through SendChunkedRange.
        /// </summary>
        internal void WriteBytes(byte[] data) {
            this.WriteWithMode(data, 1);
        }

        private void WriteWithMode(byte[] data, int mode) {
            WriteRange(data, 0, data.Length, mode, null);
        }

        internal void WriteBytesWith(byte[] data, int mode, CsvReader stream) {
            WriteRange(data, 0, data.Length, mode, stream);
        }

        /// <summary>
        /// With a stream, the range is written there and, for any mode other than 1, reported
        /// through NotifyTunnelData with the count and the whole array rather than just the slice.
        /// An IOException becomes ApiException 304 carrying the same message. Without a stream, the
        /// range and mode go to SendChunkedRange unchanged.
        /// </summary>
        internal void WriteRange(byte[] data, int offset, int count, int mode, CsvReader stream) {
            if (stream != null) {
                try {
                    stream.g(data, offset, count);
                    if (mode != 1) {
                        NotifyTunnelData(count, data);
                    }
                } catch (System.IO.IOException exception) {
                    throw new ApiException(304, exception.Message);
                }
            }
            else {
                SendChunkedRange(data, offset, count, mode);
            }
        }

        /// <summary>
        /// Holds the nk lock, which ResumeWorker also takes, so the two never run at once. It does
        /// nothing when already connected; otherwise it turns receiving off and calls
        /// ReadBuffer.I() before ConnectCore(true, true).
        /// </summary>
        internal void GetNtlmCredential() {
            lock (nk) {
                if (IsConnected()) {
                    return;
                }
                SetReceiveEnabled(false);
                ReadBuffer.I();
                ConnectCore(true, true);
            }
        }

        protected internal static string ExtractHeaderBlock(string text) {
            if (text == null || text.Length == 0) {
                return "";
            }
            // Padding guarantees a blank-line marker exists: text ending in "\r" gets "\n\r\n" so
            // its trailing CR joins a full CRLF, and other text gets "\r\n\r\n". For "A: 1\r\nB:
            // 2" the first marker is at 10, so 12 is passed as the end, keeping the CRLF after the
            // last header.
            string padded = text.EndsWith("\r") ? text + "\n\r\n" : text + "\r\n\r\n";
            int end = padded.IndexOf("\r\n\r\n"); // cannot throw index out of range exception
            return UrlEncoder.E(padded, 0, end + 2);
        }

        /// <summary>
        /// True whenever output is redirected, either to LocalStream or to a named file.
        /// </summary>
        protected internal bool GetNonBlocking() {
            return LocalStream != null || FileName.Length != 0;
        }

        static protected internal byte[] SpaceBytes = UrlEncoder.pO(" ");

        static protected internal byte[] DashBytes = UrlEncoder.pO("-");

        /// <summary>
        /// Returns a byte count: the remaining length of SourceStream's underlying stream, e.g.
        /// Length 1000 at Position 200 gives 800. If that read throws IOException it falls back to
        /// SourceStream.j(), and any other exception gives 0. Without a stream, a non-empty
        /// SourcePath must pass the locator's T() check or ApiException 303 is thrown, and the
        /// locator's y() is returned. With neither source set, 0.
        /// </summary>
        protected internal long GetConnectionTimeout() {
            System.IO.Stream stream;
            if (SourceStream != null) {
                try {
                    try {
                        stream = SourceStream.ou;
                        return stream.Length - stream.Position;
                    } catch (System.IO.IOException) { }
					return SourceStream.j();
                } catch (System.Exception) {
                    return 0L;
                }
            }
            if (SourcePath != null && SourcePath.Length > 0) {
                FileLocator file = new FileLocator(SourcePath);
                if (!file.T()) {
                    throw new ApiException(303, "Specified file does not exist.");
                }
                return file.y();
            }
            return 0L;
        }

        /// <summary>
        /// For offset 0, an existing file at FileName gets b() called on it before opening; for a
        /// positive offset the file is kept and the offset goes to both e() and F(). Failures are
        /// handled according to ErrorMode.
        /// </summary>
        protected internal virtual void OpenOutputFile(long offset) {
            try {
                if (offset == 0) {
                    FileLocator existing = new FileLocator(FileName);
                    if (existing.T()) {
                        existing.b();
                    }
                }
                outputFile = new sX(FileName, "w");
                outputFile.e(offset);
                if (offset > 0L) {
                    outputFile.F(offset);
                }
            } catch (System.IO.IOException) {
                ApiException error = new ApiException(304, "Cannot open/write file \"" + FileName + "\".");
                switch (ErrorMode) {
                    case 0:
                        throw error;
                    case 1:
                        P(error);
                        break;
                }
            }
        }

        /// <summary>
        /// LocalStream wins over the output file; when neither is set the data is dropped without
        /// error. The trailer must not be null, since its Length is read; an empty trailer is
        /// skipped. On a write failure both outputs are closed through GetUseNtlmV2 before
        /// ApiException 304 is thrown.
        /// </summary>
        protected internal void WriteToOutputs(byte[] data, int offset, int count, byte[] trailer) {
            if (LocalStream != null) {
                try {
                    LocalStream.g(data, offset, count);
                    if (trailer.Length > 0) {
                        LocalStream.pH(trailer);
                    }
                } catch (System.IO.IOException) {
                    GetUseNtlmV2();
                    throw new ApiException(304, "Cannot write to local stream.");
                }
            }
            else if (outputFile != null) {
                try {
                    outputFile.G(data, offset, count);
                    if (trailer.Length > 0) {
                        outputFile.T(trailer);
                    }
                } catch (System.IO.IOException) {
                    GetUseNtlmV2();
                    throw new ApiException(304, "Cannot write file \"" + FileName + "\".");
                }
            }
        }

        /// <summary>
        /// Closes LocalStream only when GetCloseStream() allows it, otherwise leaves it open and
        /// assigned, and always closes the output file. IOExceptions from closing are ignored, and
        /// the finally blocks null each field even when closing fails.
        /// </summary>
        protected internal void GetUseNtlmV2() {
            if (LocalStream != null && GetCloseStream()) {
                try {
                    LocalStream.K();
                } catch (System.IO.IOException) {
                } finally {
                    LocalStream = null;
                }
            }
            if (outputFile != null) {
                try {
                    outputFile.M();
                } catch (System.IO.IOException) {
                } finally {
                    outputFile = null;
                }
            }
        }

        /// <summary>
        /// Consuming form of TryReadLine: a found line is moved into LastText and removed from
        /// ReadBuffer.
        /// </summary>
        internal bool GetUseIPv6() {
            return this.TryReadLine(true);
        }

        /// <summary>
        /// An empty terminator from GetHandshakeKey means no line is ever found and false is
        /// returned. When one is found and consume is set, the bytes before it become LastText via
        /// DecodeText, and ReadBuffer.k gets 0 and index + length, the span of line plus
        /// terminator. Example: "OK\r\n" with a two-byte terminator gives index 2, LastText from 2
        /// bytes, and a span of 4.
        /// </summary>
        internal bool TryReadLine(bool consume) {
            int index = -1;
            int length = 0;
            byte[] terminator = GetHandshakeKey();
            if (terminator.Length > 0) {
                index = ReadBuffer.x(terminator);
                length = terminator.Length;
            }
            if (index != -1 && consume) {
                //-1 means the successful sequence was not in rxdata
                byte[] buffered = ReadBuffer.r();
                LastText = DecodeText(buffered, 0, index);
                ReadBuffer.k(0, index + length);
            }
            return index != -1;
        }

        /// <summary>
        /// A line already in ReadBuffer is answered at once without enabling receive. Otherwise
        /// receiving is turned on, CheckTimeout(0) is called, and hb() repeats until LastText is
        /// non-null.
        /// </summary>
        internal virtual void GetTextEncoding() {
            ((IEngineState)this).G();
            LastText = null;
            if (ReadBuffer.J() > 0 && GetUseIPv6()) {
                //If there's enough info in buffer to answer synchronously, 
                // then do so and return.  Otherwise, go into event loop.
                return;
            }
            SetReceiveEnabled(true);
            CheckTimeout(0); //Enter event loop
            while (LastText == null) {
                // A dropped connection ends the wait by throwing the stored nj error, or
                // ApiException 32000 when none is stored.
                if (!IsConnected()) {
                    throw nj == null ? new ApiException(32000, "Connection closed.") : nj;
                }
                hb();
            }
        }

        /// <summary>
        /// Same start as GetTextEncoding but under the nk lock and with a single hb() pass, after
        /// which receiving is turned off again; LastText can still be null when this returns.
        /// </summary>
        internal virtual void ResumeWorker() {
            lock (nk) {
                ((IEngineState)this).G();
                LastText = null;
                if (ReadBuffer.J() > 0)
                    //If there's enough info in buffer to answer synchronously, 
                    // then do so and return.  Otherwise, post an event.
                {
                    if (GetUseIPv6()) {
                        return;
                    }
                }
                SetReceiveEnabled(true);
                hb();
                SetReceiveEnabled(false);
            }
        }

        /// <summary>
        /// Decoding hook for completed lines; a subclass can override it to change how line bytes
        /// become text.
        /// </summary>
        protected internal virtual string DecodeText(byte[] data, int offset, int count) {
            return UrlEncoder.x(data, offset, count);
        }

        /// <summary>
        /// When ReadBuffer is empty and this chunk is the last, the whole chunk becomes LastText
        /// directly. Otherwise the chunk is appended, and on the last chunk ReadBuffer.M also
        /// receives the handshake key through UrlEncoder.pd before the line check. Receiving stays
        /// on until a line is taken or the direct path runs.
        /// </summary>
        public override void NotifyDataReceived(byte[] data, bool last) {
            if (ReadBuffer.J() == 0 && last) {
                //minor optimization, last read, no previous info.
                LastText = DecodeText(data, 0, data.Length);
            }
            else {
                ReadBuffer.K(data);
                if (last) {
                    ReadBuffer.M(UrlEncoder.pd(GetHandshakeKey()));
                }
                if (!GetUseIPv6()) {
                    return;
                }
            }
            SetReceiveEnabled(false);
        }

        /// <summary>
        /// Counts only while nj is null. Each call adds count to BytesTotal and hands the new total
        /// to OnChunk with code 0, e.g. chunks of 512 and 256 bytes report 512 then 768.
        /// </summary>
        public override void NotifyTunnelData(int count, byte[] data) {
            if (nj == null) {
                BytesTotal += count;
                OnChunk(0, BytesTotal, data);
            }
        }

        public override void NotifyError(int code, string description) {

        }

        public virtual void OnMessage(int code, string message) {

        }

        public virtual void OnCode(int code) {

        }

        /// <summary>
        /// The offset/count range, as returned by UrlEncoder.d, is passed to OnChunk with the same
        /// code and position, so a subclass need only override OnChunk.
        /// </summary>
        public virtual void OnBlock(int code, long position, byte[] data, int offset, int count) {
            byte[] block = UrlEncoder.d(data, offset, count);
            OnChunk(code, position, block);
        }

        /// <summary>
        /// Does nothing here; NotifyTunnelData and OnBlock both end in this call, so overriding it
        /// covers both.
        /// </summary>
        public virtual void OnChunk(int code, long position, byte[] data) {

        }

        public virtual void OnProgress(int percent) {

        }
    }

}
