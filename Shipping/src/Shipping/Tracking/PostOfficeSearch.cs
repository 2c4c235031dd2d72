/*
 * Builds a post-office lookup query from one location criterion: a coordinate pair, a postal code,
 * or a province with a city. Search turns it into a query and then calls ParseOfficeResults, which
 * rebuilds offices from the list response. When fetchDetails is set, ParseOfficeResults also
 * follows each office's detail link through this.d and reads its day and hours values into the
 * office. Settings arrive through the getters and setters and through ExtractError, which also
 * exposes ignoreHttpErrors and the warning text kept in s. ResetState restores the defaults and
 * runs from the constructor.
 */
namespace Shipping.Tracking
{
    internal sealed class PostOfficeSearch : VH
    {
        /// <summary>
        /// Starts at 10 from ResetState and fills the maximum query parameter.
        /// </summary>
        private int maximumResults;
        /// <summary>
        /// Selects "true" or "false" for the d2po query parameter.
        /// </summary>
        private bool deliverToPostOffice;
        /// <summary>
        /// Stored inverted by SetSkipDetails; ResetState leaves it alone, so a new instance starts
        /// with false and skips detail requests until SetSkipDetails(false) is called.
        /// </summary>
        private bool fetchDetails;
        /// <summary>
        /// When true, a failed detail request adds a message to s instead of throwing
        /// ServiceException 527; it is set through the IgnoreHTTPErrors setting.
        /// </summary>
        private bool ignoreHttpErrors;
        private TextBuffer scratchText = new TextBuffer();
        private TextBuffer coordinates = new TextBuffer();
        private PostalAddress address = new PostalAddress();
        private ItemList offices = new ItemList();
        /// <summary>
        /// Set only when the host passed to the constructor is a Wc; otherwise it stays null.
        /// </summary>
        internal Wc hostContext;

        public ItemList GetOffices()
        {
            return offices;
        }

        public PostalAddress GetAddress()
        {
            return address;
        }

        public void SetAddress(PostalAddress value)
        {
            address = value;
        }

        /// <summary>
        /// Returns fetchDetails negated, so true means the per-office detail request is skipped.
        /// </summary>
        public bool GetSkipDetails()
        {
            return !fetchDetails;
        }

        public string GetCoordinates()
        {
            return coordinates.i();
        }

        public int GetMaximumResults()
        {
            return maximumResults;
        }

        /// <summary>
        /// Passing true stores false in fetchDetails, so ParseOfficeResults does not follow any
        /// office's detail link.
        /// </summary>
        public void SetSkipDetails(bool value)
        {
            fetchDetails = !value;
        }

        public void SetCoordinates(string value)
        {
            coordinates.Y(value);
        }

        public void SetMaximumResults(int value)
        {
            maximumResults = value;
        }

        public PostOfficeSearch(object host, object owner)
            : base(host, owner)
        {
            if (host is Wc)
                hostContext = (Wc)host;
            // A ServiceException from ResetState is caught here, so construction completes even if
            // the reset stops partway.
            try
            {
                ResetState();
            }
            catch (ServiceException)
            {
            }
        }

        /// <summary>
        /// Throws ServiceException 593 before any request when no location criterion is present.
        /// </summary>
        public void Search()
        {
            TextBuffer query = new TextBuffer();

            // The literals spell out rs/postoffice?d2po=<true|false>&maximum=<maximumResults>, and
            // exactly one location criterion follows.
            query.c("rs/postoffice");
            query.c("?d2po=");
            query.c(deliverToPostOffice ? "true" : "false");
            query.c("&maximum=");
            query.D(maximumResults);

            // Coordinates take precedence over the postal code, and the postal code over province
            // and city, so only the first criterion present reaches the query.
            if (coordinates.e() > 0)
            {
                TextBuffer latitude = new TextBuffer();
                TextBuffer longitude = new TextBuffer();

                latitude.Y(coordinates.i());
                longitude.Y(coordinates.i());

                // The comma position is the split point between the two coordinate parts, so the
                // coordinates text is expected in "latitude,longitude" form.
                int separator = coordinates.i(",");
                latitude.k(0, separator - 1);
                latitude.Q();
                longitude.m(separator + 1);
                longitude.Q();
                query.c("&latitude=");
                query.c(latitude.i());
                query.c("&longitude=");
                query.c(longitude.i());
            }
            else if (((ValueComparer)this).Y(address.GetPostalCode()) > 0)
            {
                query.c("&postalCode=");
                query.tv(address.GetPostalCode());
            }
            else if (((ValueComparer)this).Y(address.GetProvince()) > 0 && ((ValueComparer)this).Y(address.GetCity()) > 0)
            {
                query.c("&province=");
                query.tv(address.GetProvince());
                query.c("&city=");
                query.tv(address.GetCity());
                if (((ValueComparer)this).Y(address.GetStreet()) > 0)
                {
                    query.c("&streetName=");
                    query.tv(address.GetStreet());
                }
            }
            else
            {
                // Reached when no coordinates are set and the comparer gives no positive result
                // for the postal code, nor for both province and city.
                throw new ServiceException(593, "The geographic coordinates, postal code, or city and province were not provided.");
            }

            vl("application/vnd.cpc.postoffice+xml");
            u(query.i());
            R();
            // Parsing runs straight after the request, so offices reflects only the latest Search.
            ParseOfficeResults();
        }

        public override void ParseOfficeResults()
        {
            TextBuffer body = new TextBuffer();
            TextBuffer href = new TextBuffer();
            TextBuffer mediaType = new TextBuffer();
            TextBuffer text = new TextBuffer();

            string listPath = "/post-office-list/";
            string detailPath = "/post-office-detail/";

            // Clearing first makes a repeated call replace the earlier results instead of adding
            // to them.
            offices.Clear();

            int count = ((SpecialServiceFlags)this).p(listPath, "post-office");

            for (int index = 0; index < count; index++)
            {
                PostOffice office = new PostOffice();
                // The lookup is one-based, and the result is turned into the zero-based position
                // used in every field path below; index 0 asks for item 1.
                int position = q(listPath, "post-office", index + 1) - 1;
                office.k(D(listPath, position, "/address/city"));
                // Latitude and longitude are joined with ", " between them, a different form from
                // the plain comma that Search splits on.
                text.Y(D(listPath, position, "/address/latitude"));
                text.c(", ");
                text.c(D(listPath, position, "/address/longitude"));
                office.v(text.i());
                office.p(D(listPath, position, "/address/postal-code"));
                office.S(D(listPath, position, "/address/province"));
                office.b(D(listPath, position, "/address/office-address"));
                office.J(D(listPath, position, "/distance"));
                office.l(D(listPath, position, "/location"));
                office.d(D(listPath, position, "/name"));
                office.w(D(listPath, position, "/office-id"));
                text.Y(D(listPath, position, "/bilingual-designation"));
                text.G();

                // Only a zero result from comparing the designation text with "true" passes true
                // to R; any other text, including empty, passes false.
                if (((ValueComparer)this).p(text.i(), "true") == 0)
                    office.R(true);
                else
                    office.R(false);

                if (fetchDetails)
                {
                    // text is reused as scratch space: for position 2 the literals form
                    // "/post-office-list/[3]/link[@rel='detail']", which is the one-based item
                    // number followed by its detail link.
                    text.Y(listPath);
                    text.c("[");
                    text.D(position + 1);
                    text.c("]/link[@rel='detail']");

                    href.O();
                    mediaType.O();
                    body.O();

                    if (FaultDetector.Yg(text.i()))
                    {
                        FaultDetector.YE(text.i());
                        href.Y(FaultDetector.p("href"));
                        mediaType.Y(FaultDetector.p("media-type"));
                    }

                    try
                    {
                        this.d(href, mediaType, body);
                    }
                    catch (ServiceException)
                    {
                        // The message names href. With ignoreHttpErrors set it goes to s and
                        // parsing continues with whatever body holds; otherwise ServiceException
                        // 527 ends the parse, and offices keeps only the offices added before this
                        // one.
                        text.Y("Unable to retrieve the location details from ");
                        text.c(href.i());
                        text.c(".\r\n");

                        if (ignoreHttpErrors)
                        {
                            s.c(text.i());
                        }
                        else
                        {
                            throw new ServiceException(527, text.i());
                        }
                    }

                    // A new Xp is built for each office from body, and the day and time lookups
                    // below query that object with detailPath.
                    Xp details = new Xp(null, new object());

                    details.t();
                    details.YY(true);
                    details.i(true);
                    details.YN(body.i());
                    office.el(e(details, detailPath, "hours-list"));

                    for (int day = 1; day <= office.w(); day++)
                    {
                        TextBuffer hours = new TextBuffer();
                        // Converts the one-based day lookup to zero-based; the time count then
                        // goes back to one-based with dayIndex + 1.
                        int dayIndex = I(details, detailPath, "hours-list", day) - 1;

                        office.ee(day - 1);
                        office.X(d(details, detailPath, dayIndex, "/day"));

                        int timeCount = e(details, detailPath, "time", dayIndex + 1);

                        for (int time = 1; time <= timeCount; time++)
                        {
                            // The separator depends on position: "-" before times 2 and 4 and ","
                            // before time 3, so times A, B, C, D give "A-B,C-D". A fifth or later
                            // time gets no separator.
                            if (time == 2 || time == 4)
                            {
                                hours.c("-");
                            }
                            else if (time == 3)
                            {
                                hours.c(",");
                            }

                            int timeIndex = b(details, detailPath, dayIndex + 1, "time", time) - 1;

                            hours.c(this.p(details, detailPath, dayIndex, timeIndex));
                        }

                        // A count of one or three leaves a range open, so "-00:00" closes it;
                        // three times give "A-B,C-00:00". A day with no times yields an empty
                        // string.
                        if (timeCount == 1 || timeCount == 3)
                        {
                            hours.c("-00:00");
                        }

                        office.Z(hours.i());
                    }
                }

                offices.Add(office);
            }
        }

        /// <summary>
        /// Base state resets first, then this class's fields; fetchDetails and deliverToPostOffice
        /// are not reset here and keep their values.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            offices.Clear();
            address.Reset();
            scratchText.O();
            coordinates.O();
            maximumResults = 10;
            ignoreHttpErrors = false;
        }

        /// <summary>
        /// Handles two setting names here and passes every other name to the base implementation.
        /// </summary>
        protected internal override string ExtractError(RequestContext setting)
        {
            if (setting.w("IgnoreHTTPErrors"))
            {
                // One branch of setting.v() reports the flag through bool-to-string concatenation
                // as "True" or "False"; the other stores setting.O() and returns an empty string.
                if (setting.v())
                    return "" + ignoreHttpErrors;
                else
                    ignoreHttpErrors = setting.O();

                return "";
            }
            else if (setting.w("Warning"))
            {
                // s holds the messages added when detail requests failed while ignoreHttpErrors
                // was set.
                if (setting.v())
                    return s.i();
                else
                    return "";
            }

            return base.ExtractError(setting);
        }
    }
}
