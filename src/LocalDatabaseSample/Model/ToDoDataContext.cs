using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace LocalDatabaseSample.Model
{
    /// <summary>
    /// The DataContext constructor finds the public Table&lt;T&gt; fields and fills them, so
    /// callers can query and insert through Items, ExamItems, Categories and Settings without
    /// creating the tables themselves. The connection string goes unchanged to the base class,
    /// which uses it to locate the database file. Inserts, updates and deletes stay pending until
    /// SubmitChanges is called on this context.
    /// </summary>
    public class ToDoDataContext : DataContext
    {
        // Specify a database for the data context
        public ToDoDataContext(string connectionString)
            : base(connectionString)
        { }

        // Specify a Table<TEntity> for each table
        public Table<ToDoItem> Items;
        /// <summary>
        /// Exam rows have no foreign key or association to Categories, so deleting a category
        /// leaves exams whose Category string still names it.
        /// </summary>
        public Table<ExamItem> ExamItems;
        public Table<ToDoCategory> Categories;
        /// <summary>
        /// Settings maps the SettingsData entity type to its own table, with no link to the other
        /// tables.
        /// </summary>
        public Table<SettingsData> Settings;

    }

    /// <summary>
    /// A to-do entry stored as one row of its table. Every column property follows the same
    /// pattern: compare, raise PropertyChanging, write the field, raise PropertyChanged. That order
    /// lets the change tracker copy the old value before it is overwritten. Besides its own text
    /// and date columns, the item holds a category link (the _categoryId field and Category) and a
    /// separate CategoryName string. Nothing in this class keeps the link and the string in
    /// agreement.
    /// </summary>
    [Table]
    public class ToDoItem : INotifyPropertyChanged, INotifyPropertyChanging

    {

        // Define ID: private field, public property, and database column

        private int _toDoItemId;

        /// <summary>
        /// The database assigns this key when the row is inserted, and AutoSync.OnInsert reads it
        /// back into the property after SubmitChanges. A new item therefore keeps the int default
        /// of 0 until it has been submitted. The DbType string is used when the database is created
        /// from this mapping.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert)]

        public int ToDoItemId
        {

            get { return _toDoItemId; }

            set
            {

                // Skipping equal values keeps a repeated assignment from raising events. Without
                // events, the tracker and any bindings see no change.
                if (_toDoItemId != value)
                {

                    // This must run before the field is written, because the change tracker copies
                    // the original values when it receives this event. Raised after the write, the
                    // old value would already be lost.
                    NotifyPropertyChanging("ToDoItemId");

                    _toDoItemId = value;

                    NotifyPropertyChanged("ToDoItemId");

                }

            }

        }



        // Define ItemName: private field, public property, and database column

        private string _itemName;

        /// <summary>
        /// The item's title. It is a nullable text column with no length or emptiness check here.
        /// </summary>
        [Column]

        public string ItemName

        {

            get { return _itemName; }

            set
            {

                if (_itemName != value)
                {

                    NotifyPropertyChanging("ItemName");

                    _itemName = value;

                    NotifyPropertyChanged("ItemName");

                }

            }

        }

        // Define ItemNameIncomplete: private field, public property, and database column

        private string itemNameIncomplete;

        /// <summary>
        /// This and ItemNameComplete are stored as separate columns next to ItemName. This class
        /// never derives them from ItemName or IsComplete, so whatever sets one of these must also
        /// keep the others consistent.
        /// </summary>
        [Column]

        public string ItemNameIncomplete
        {

            get { return itemNameIncomplete; }

            set
            {

                if (itemNameIncomplete != value)
                {

                    NotifyPropertyChanging("ItemNameIncomplete");

                    itemNameIncomplete = value;

                    NotifyPropertyChanged("ItemNameIncomplete");

                }

            }

        }

        // Define ItemNameComplete: private field, public property, and database column

        private string itemNameComplete;

        [Column]

        public string ItemNameComplete
        {

            get { return itemNameComplete; }

            set
            {

                if (itemNameComplete != value)
                {

                    NotifyPropertyChanging("ItemNameComplete");

                    itemNameComplete = value;

                    NotifyPropertyChanged("ItemNameComplete");

                }

            }

        }

        // Define Details: private field, public property, and database column

        private string _details;

        /// <summary>
        /// A free-text column that may be null.
        /// </summary>
        [Column]

        public string Details
        {

            get { return _details; }

            set
            {

                // This setter has no equality check, so it raises both events on every assignment,
                // even when the value is unchanged.
                NotifyPropertyChanging("Details");

                _details = value;

                NotifyPropertyChanged("Details");

            }

        }

        // Define CategoryName: private field, public property, and database column

        private string _categoryName;

        /// <summary>
        /// This plain text column is independent of the Category association below. Changing
        /// Category does not update it, and changing it does not move the item.
        /// </summary>
        [Column]

        public string CategoryName
        {

            get { return _categoryName; }

            set
            {

                if (_categoryName != value)
                {

                    NotifyPropertyChanging("CategoryName");

                    _categoryName = value;

                    NotifyPropertyChanged("CategoryName");

                }

            }

        }

        // Define due date: private field, public property, and database column

        private DateTime dueDate;

        /// <summary>
        /// DateTime is a value type, so this column cannot hold null. An item whose date was never
        /// set stores DateTime.MinValue rather than an empty value.
        /// </summary>
        [Column]

        public DateTime DueDate
        {

            get { return dueDate; }

            set
            {

                if (dueDate != value)
                {

                    NotifyPropertyChanging("DueDate");

                    dueDate = value;

                    NotifyPropertyChanged("DueDate");

                }

            }

        }

        // Define SubTitleIncomplete: private field, public property, and database column

        private string subTitleIncomplete;

        /// <summary>
        /// Stored separately from SubTitleComplete, and like the two ItemName variants it is not
        /// derived from IsComplete here.
        /// </summary>
        [Column]

        public string SubTitleIncomplete
        {

            get { return subTitleIncomplete; }

            set
            {

                if (subTitleIncomplete != value)
                {

                    NotifyPropertyChanging("SubTitleIncomplete");

                    subTitleIncomplete = value;

                    NotifyPropertyChanged("SubTitleIncomplete");

                }

            }

        }

        // Define subTitleComplete: private field, public property, and database column

        private string subTitleComplete;

        [Column]

        public string SubTitleComplete
        {

            get { return subTitleComplete; }

            set
            {

                if (subTitleComplete != value)
                {

                    NotifyPropertyChanging("SubTitleComplete");

                    subTitleComplete = value;

                    NotifyPropertyChanged("SubTitleComplete");

                }

            }

        }

        // Define isComplete: private field, public property, and database column

        private bool _isComplete;

        /// <summary>
        /// Completion flag. The equality check means toggling it to its current value raises no
        /// events.
        /// </summary>
        [Column]

        public bool IsComplete
        {

            get { return _isComplete; }

            set
            {

                if (_isComplete != value)
                {

                    NotifyPropertyChanging("IsComplete");

                    _isComplete = value;

                    NotifyPropertyChanged("IsComplete");

                }

            }

        }

        // Define category property: this is the 'foreign key field'

        [Column]

        internal int _categoryId;



        // Define the category's entity ref

        private EntityRef<ToDoCategory> _category;



        [Association(Storage = "_category", ThisKey = "_categoryId", OtherKey = "Id", IsForeignKey = true)]
        public ToDoCategory Category
        {
            // Reading Entity may load the category from the database on first access when deferred
            // loading is enabled. It returns null when no category is attached.
            get { return _category.Entity; }

            set
            {

                // The changing event is raised before the reference is replaced, and there is no
                // equality check. Reassigning the same category still notifies the tracker.
                NotifyPropertyChanging("Category");

                _category.Entity = value;

                // A null category clears the reference but leaves _categoryId at its previous
                // number. The stored key therefore still names the old category until another
                // category is assigned.
                if (value != null)
                {

                    // The key is copied from the category at assignment time. For example,
                    // assigning a category whose Id is 5 sets _categoryId to 5. A category that
                    // has not been submitted yet still has Id 0, so 0 is what gets copied.
                    _categoryId = value.Id;

                }

                NotifyPropertyChanged("Category");
            }
        }

        #region INotifyPropertyChanged Members



        /// <summary>
        /// Raised after a column value has changed, which lets bound controls refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;



        private void NotifyPropertyChanged(String propertyName)

        {

            // When nothing has subscribed, the event is null and no notification is sent.
            if (null != PropertyChanged)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }

        }



        #endregion



        #region INotifyPropertyChanging Members



        /// <summary>
        /// The DataContext subscribes to this event for the entities it tracks. It uses the event
        /// as the signal to save original values before a property is modified.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;



        // Used to notify that a property is about to change



        private void NotifyPropertyChanging(string propertyName)

        {

            // With no subscriber, such as an item that was never attached to a context, the event
            // is null and the call is skipped.
            if (null != PropertyChanging)
            {

                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));

            }

        }



        #endregion



    }

    [Table]

    public class ExamItem : INotifyPropertyChanged, INotifyPropertyChanging
    {

        #region "private Member"
        /// <summary>
        /// The backing fields hold the column values. The [Column] attributes sit on the
        /// properties, so LINQ to SQL reads and writes these fields through the properties.
        /// </summary>
        private int examItemID;
        private string name;
        private string details;
        private string category;
        private DateTime date;
        private string subTitle;
        #endregion

        // Define ExamItemID: private field, public property, and database column
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert)]
        public int ExamItemID
        {
            get { return examItemID; }
            set
            {
                // Equal values are ignored, so assigning the current ID raises no events.
                if (examItemID != value)
                {

                    // Raised before the field write so the change tracker can capture the previous
                    // value.
                    NotifyPropertyChanging("ExamItemID");

                    examItemID = value;

                    NotifyPropertyChanged("ExamItemID");

                }

            }

        }

        // Define Name: private field, public property, and database column
        [Column]
        public string Name
        {
            get { return name; }

            set
            {

                if (name != value)
                {

                    NotifyPropertyChanging("Name");

                    name = value;

                    NotifyPropertyChanged("Name");

                }

            }

        }


        // Define Details: private field, public property, and database column

        [Column]

        public string Details
        {
            get { return details; }
            set
            {

                if (details != value)
                {

                    NotifyPropertyChanging("Details");

                    details = value;

                    NotifyPropertyChanged("Details");

                }

            }

        }

        // Define Category: private field, public property, and database column
        [Column]

        public string Category
        {

            // A plain string with no foreign key behind it. Renaming a course in the Categories
            // table does not update it.
            get { return category; }

            set
            {

                if (category != value)
                {

                    NotifyPropertyChanging("Category");

                    category = value;

                    NotifyPropertyChanged("Category");

                }

            }

        }

        // Define date: private field, public property, and database column
        [Column]

        public DateTime Date
        {
            // This non-nullable DateTime column holds DateTime.MinValue when no date has been
            // assigned.
            get { return date; }

            set
            {

                if (date != value)
                {

                    NotifyPropertyChanging("Date");

                    date = value;

                    NotifyPropertyChanged("Date");

                }

            }

        }

        // Define SubTitle: private field, public property, and database column
        [Column]

        public string SubTitle
        {

            get { return subTitle; }

            set
            {

                if (subTitle != value)
                {

                    NotifyPropertyChanging("SubTitle");

                    subTitle = value;

                    NotifyPropertyChanged("SubTitle");

                }

            }

        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends PropertyChanged only when at least one handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {

            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }

        }
        #endregion
        #region INotifyPropertyChanging Members
        /// <summary>
        /// The change tracker listens to this event to snapshot originals, so every setter must
        /// raise it before writing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        // Used to notify that a property is about to change
        private void NotifyPropertyChanging(string propertyName)
        {

            if (null != PropertyChanging)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));

            }

        }
        #endregion



    }

    [Table]

    public class ToDoCategory : INotifyPropertyChanged, INotifyPropertyChanging

    {

        // Define ID: private field, public property, and database column

        private int _id;

        /// <summary>
        /// The database generates this key on insert. Its setter assigns unconditionally, so
        /// loading or assigning the same number still raises both events.
        /// </summary>
        [Column(DbType = "INT NOT NULL IDENTITY", IsDbGenerated = true, IsPrimaryKey = true)]
        public int Id
        {

            get { return _id; }

            set
            {

                // The changing event comes first so the tracker can keep the previous key.
                NotifyPropertyChanging("Id");

                _id = value;

                NotifyPropertyChanged("Id");

            }

        }

        // Define Index: private field, public property, and database column
        private string _index;
        /// <summary>
        /// A free string column; nothing here orders or parses it, despite its name.
        /// </summary>
        [Column]

        public string Index
        {

            get { return _index; }

            set
            {

                NotifyPropertyChanging("Index");

                _index = value;

                NotifyPropertyChanged("Index");

            }

        }

        // Define Name: private field, public property, and database column

        private string _name;

        [Column]

        public string Name
        {

            get { return _name; }

            set
            {

                NotifyPropertyChanging("Name");

                _name = value;

                NotifyPropertyChanged("Name");

            }

        }

        // Define Notes: private field, public property, and database column
        private string _notes;
        /// <summary>
        /// Free-text course notes, which may be null.
        /// </summary>
        [Column]

        public string Notes
        {

            get { return _notes; }

            set
            {

                NotifyPropertyChanging("Notes");

                _notes = value;

                NotifyPropertyChanged("Notes");

            }

        }

        // Define Website1: private field, public property, and database column
        private string website1;
        /// <summary>
        /// Website1 to Website3 are independent nullable strings with no URL checking.
        /// </summary>
        [Column]

        public string Website1
        {

            get { return website1; }

            set
            {

                NotifyPropertyChanging("Website1");

                website1 = value;

                NotifyPropertyChanged("Website1");

            }

        }

        // Define Website2: private field, public property, and database column
        private string website2;
        [Column]

        public string Website2
        {

            get { return website2; }

            set
            {

                NotifyPropertyChanging("Website2");

                website2 = value;

                NotifyPropertyChanged("Website2");

            }

        }

        // Define Website3: private field, public property, and database column
        private string website3;
        [Column]

        public string Website3
        {

            get { return website3; }

            set
            {

                NotifyPropertyChanging("Website3");

                website3 = value;

                NotifyPropertyChanged("Website3");

            }

        }

        // Define Email1: private field, public property, and database column
        private string email1;
        /// <summary>
        /// Email1 to Email3 are plain strings. Each one feeds the matching EmailNFormat property
        /// below.
        /// </summary>
        [Column]

        public string Email1
        {

            get { return email1; }

            set
            {
                // The same changing, write, changed order as the other setters, so the tracker
                // captures the old address.
                NotifyPropertyChanging("Email1");
                email1 = value;
                NotifyPropertyChanged("Email1");
            }
        }

        // Define Email1 Format: public property and database column
        [Column]
        public string Email1Format
        {

            // This value is built on every read, not stored in a field. For example, when Email1
            // is null the string concatenation treats null as empty and returns just "mailto:".
            // The saved column receives this computed text.
            get { return "mailto:" + email1; }

            // The setter discards whatever is assigned, including the value LINQ to SQL passes in
            // when it loads a row. After loading, the property is recomputed from Email1, not
            // taken from the stored column.
            set { }

        }

        // Define Email2: private field, public property, and database column
        private string email2;
        [Column]

        public string Email2
        {

            get { return email2; }

            set
            {

                NotifyPropertyChanging("Email2");

                email2 = value;

                NotifyPropertyChanged("Email2");

            }

        }

        // Define Email2 Format: public property and database column
        [Column]
        public string Email2Format
        {

            // The result is derived from Email2 on every read, and it is "mailto:" alone when
            // Email2 is null.
            get { return "mailto:" + email2; }

            // Assignments, including those made when rows are loaded, are ignored.
            set { }

        }

        // Define Email3: private field, public property, and database column
        private string email3;
        [Column]

        public string Email3
        {

            get { return email3; }

            set
            {

                NotifyPropertyChanging("Email3");

                email3 = value;

                NotifyPropertyChanged("Email3");

            }

        }

        // Define Email3 Format: public property and database column
        [Column]
        public string Email3Format
        {

            // Derived from Email3 in the same way. Assignments are ignored in the setter below.
            get { return "mailto:" + email3; }

            set { }

        }

        // Define DayList: private field, public property, and database column
        private string _dayList;
        /// <summary>
        /// A single string column stored next to the separate Day1 to Day7 columns. Nothing here
        /// keeps it consistent with them.
        /// </summary>
        [Column]

        public string DayList
        {

            get { return _dayList; }

            set
            {

                NotifyPropertyChanging("DayList");

                _dayList = value;

                NotifyPropertyChanged("DayList");

            }

        }

        // Define Time11: private field, public property, and database column
        private string time11;
        /// <summary>
        /// Time11 to Time72 form a grid of string columns, fourteen in all. Each holds whatever
        /// text is assigned to it, with no time parsing or range checking.
        /// </summary>
        [Column]

        public string Time11
        {

            get { return time11; }

            set
            {

                NotifyPropertyChanging("Time11");

                time11 = value;

                NotifyPropertyChanged("Time11");

            }

        }

        // Define Time21: private field, public property, and database column
        private string time21;
        [Column]

        public string Time21
        {

            get { return time21; }

            set
            {

                NotifyPropertyChanging("Time21");

                time21 = value;

                NotifyPropertyChanged("Time21");

            }

        }

        // Define Time31: private field, public property, and database column
        private string time31;
        [Column]

        public string Time31
        {

            get { return time31; }

            set
            {

                NotifyPropertyChanging("Time31");

                time31 = value;

                NotifyPropertyChanged("Time31");

            }

        }

        // Define Time41: private field, public property, and database column
        private string time41;
        [Column]

        public string Time41
        {

            get { return time41; }

            set
            {

                NotifyPropertyChanging("Time41");

                time41 = value;

                NotifyPropertyChanged("Time41");

            }

        }

        // Define Time51: private field, public property, and database column
        private string time51;
        [Column]

        public string Time51
        {

            get { return time51; }

            set
            {

                NotifyPropertyChanging("Time51");

                time51 = value;

                NotifyPropertyChanged("Time51");

            }

        }

        // Define Time61: private field, public property, and database column
        private string time61;
        [Column]

        public string Time61
        {

            get { return time61; }

            set
            {

                NotifyPropertyChanging("Time61");

                time61 = value;

                NotifyPropertyChanged("Time61");

            }

        }

        // Define Time71: private field, public property, and database column
        private string time71;
        [Column]

        public string Time71
        {

            get { return time71; }

            set
            {

                NotifyPropertyChanging("Time71");

                time71 = value;

                NotifyPropertyChanged("Time71");

            }

        }

        // Define Time12: private field, public property, and database column
        private string time12;
        /// <summary>
        /// These columns are independent of Time1 to Time7; writing one set does not touch the
        /// other.
        /// </summary>
        [Column]

        public string Time12
        {

            get { return time12; }

            set
            {

                NotifyPropertyChanging("Time12");

                time12 = value;

                NotifyPropertyChanged("Time12");

            }

        }

        // Define Time22: private field, public property, and database column
        private string time22;
        [Column]

        public string Time22
        {

            get { return time22; }

            set
            {

                NotifyPropertyChanging("Time22");

                time22 = value;

                NotifyPropertyChanged("Time22");

            }

        }

        // Define Time32: private field, public property, and database column
        private string time32;
        [Column]

        public string Time32
        {

            get { return time32; }

            set
            {

                NotifyPropertyChanging("Time32");

                time32 = value;

                NotifyPropertyChanged("Time32");

            }

        }

        // Define Time42: private field, public property, and database column
        private string time42;
        [Column]

        public string Time42
        {

            get { return time42; }

            set
            {

                NotifyPropertyChanging("Time42");

                time42 = value;

                NotifyPropertyChanged("Time42");

            }

        }

        // Define time52: private field, public property, and database column
        private string time52;
        [Column]

        public string Time52
        {

            get { return time52; }

            set
            {

                NotifyPropertyChanging("Time52");

                time52 = value;

                NotifyPropertyChanged("Time52");

            }

        }

        // Define time62: private field, public property, and database column
        private string time62;
        [Column]

        public string Time62
        {

            get { return time62; }

            set
            {

                NotifyPropertyChanging("Time62");

                time62 = value;

                NotifyPropertyChanged("Time62");

            }

        }

        // Define time72: private field, public property, and database column
        private string time72;
        [Column]

        public string Time72
        {

            get { return time72; }

            set
            {

                NotifyPropertyChanging("Time72");

                time72 = value;

                NotifyPropertyChanged("Time72");

            }

        }

        // Define Day1: private field, public property, and database column

        private string _day1;

        /// <summary>
        /// Day1 to Day7 are independent nullable strings. A blank slot is just null or empty text;
        /// no column marks which slots are in use.
        /// </summary>
        [Column]

        public string Day1
        {

            get { return _day1; }

            set
            {

                NotifyPropertyChanging("Day1");

                _day1 = value;

                NotifyPropertyChanged("Day1");

            }

        }

        // Define Day2: private field, public property, and database column

        private string _day2;

        [Column]

        public string Day2
        {

            get { return _day2; }

            set
            {

                NotifyPropertyChanging("Day2");

                _day2 = value;

                NotifyPropertyChanged("Day2");

            }

        }

        // Define Day3: private field, public property, and database column

        private string _day3;

        [Column]

        public string Day3
        {

            get { return _day3; }

            set
            {

                NotifyPropertyChanging("Day3");

                _day3 = value;

                NotifyPropertyChanged("Day3");

            }

        }

        // Define Day4: private field, public property, and database column

        private string _day4;

        [Column]

        public string Day4
        {

            get { return _day4; }

            set
            {

                NotifyPropertyChanging("Day4");

                _day4 = value;

                NotifyPropertyChanged("Day4");

            }

        }

        // Define Day5: private field, public property, and database column

        private string _day5;

        [Column]

        public string Day5
        {

            get { return _day5; }

            set
            {

                NotifyPropertyChanging("Day5");

                _day5 = value;

                NotifyPropertyChanged("Day5");

            }

        }

        // Define Day6: private field, public property, and database column

        private string _day6;

        [Column]

        public string Day6
        {

            get { return _day6; }

            set
            {

                NotifyPropertyChanging("Day6");

                _day6 = value;

                NotifyPropertyChanged("Day6");

            }

        }

        // Define Day7: private field, public property, and database column

        private string _day7;

        [Column]

        public string Day7
        {

            get { return _day7; }

            set
            {

                NotifyPropertyChanging("Day7");

                _day7 = value;

                NotifyPropertyChanged("Day7");

            }

        }

        // Define Time1: private field, public property, and database column

        private string _time1;

        /// <summary>
        /// Time1 to Time7 are stored as text, so any ordering or comparison of times must parse
        /// them elsewhere.
        /// </summary>
        [Column]

        public string Time1
        {

            get { return _time1; }

            set
            {

                NotifyPropertyChanging("Time1");

                _time1 = value;

                NotifyPropertyChanged("Time1");

            }

        }

        // Define Time2: private field, public property, and database column

        private string _time2;

        [Column]

        public string Time2
        {

            get { return _time2; }

            set
            {

                NotifyPropertyChanging("Time2");

                _time2 = value;

                NotifyPropertyChanged("Time2");

            }

        }

        // Define Time3: private field, public property, and database column

        private string _time3;

        [Column]

        public string Time3
        {

            get { return _time3; }

            set
            {

                NotifyPropertyChanging("Time3");

                _time3 = value;

                NotifyPropertyChanged("Time3");

            }

        }

        // Define Time4: private field, public property, and database column

        private string _time4;

        [Column]

        public string Time4
        {

            get { return _time4; }

            set
            {

                NotifyPropertyChanging("Time4");

                _time4 = value;

                NotifyPropertyChanged("Time4");

            }

        }

        // Define Time5: private field, public property, and database column

        private string _time5;

        [Column]

        public string Time5
        {

            get { return _time5; }

            set
            {

                NotifyPropertyChanging("Time5");

                _time5 = value;

                NotifyPropertyChanged("Time5");

            }

        }

        // Define Time6: private field, public property, and database column

        private string _time6;

        [Column]

        public string Time6
        {

            get { return _time6; }

            set
            {

                NotifyPropertyChanging("Time6");

                _time6 = value;

                NotifyPropertyChanged("Time6");

            }

        }

        // Define Time7: private field, public property, and database column

        private string _time7;

        [Column]

        public string Time7
        {

            get { return _time7; }

            set
            {

                NotifyPropertyChanging("Time7");

                _time7 = value;

                NotifyPropertyChanged("Time7");

            }

        }

        // Define NameCapital: private field, public property, and database column

        private string _nameCapital;

        /// <summary>
        /// A separate stored column. It is not computed from Name, so changing Name leaves it as it
        /// was.
        /// </summary>
        [Column]

        public string NameCapital
        {

            get { return _nameCapital; }

            set
            {

                NotifyPropertyChanging("NameCapital");

                _nameCapital = value;

                NotifyPropertyChanged("NameCapital");

            }

        }

        // Define Room1: private field, public property, and database column

        private string _room1;

        /// <summary>
        /// Room1 to Room7 are independent nullable strings, with no check that they match any day
        /// or time column.
        /// </summary>
        [Column]

        public string Room1
        {

            get { return _room1; }

            set
            {

                NotifyPropertyChanging("Room1");

                _room1 = value;

                NotifyPropertyChanged("Room1");

            }

        }

        // Define Room2: private field, public property, and database column

        private string _room2;

        [Column]

        public string Room2
        {

            get { return _room2; }

            set
            {

                NotifyPropertyChanging("Room2");

                _room2 = value;

                NotifyPropertyChanged("Room2");

            }

        }

        // Define Room3: private field, public property, and database column

        private string _room3;

        [Column]

        public string Room3
        {

            get { return _room3; }

            set
            {

                NotifyPropertyChanging("Room3");

                _room3 = value;

                NotifyPropertyChanged("Room3");

            }

        }

        // Define Room4: private field, public property, and database column

        private string _room4;

        [Column]

        public string Room4
        {

            get { return _room4; }

            set
            {

                NotifyPropertyChanging("Room4");

                _room4 = value;

                NotifyPropertyChanged("Room4");

            }

        }

        // Define Room5: private field, public property, and database column

        private string _room5;

        [Column]

        public string Room5
        {

            get { return _room5; }

            set
            {

                NotifyPropertyChanging("Room5");

                _room5 = value;

                NotifyPropertyChanged("Room5");

            }

        }

        // Define Room6: private field, public property, and database column

        private string _room6;

        [Column]

        public string Room6
        {

            get { return _room6; }

            set
            {

                NotifyPropertyChanging("Room6");

                _room6 = value;

                NotifyPropertyChanged("Room6");

            }

        }

        // Define Room7: private field, public property, and database column

        private string _room7;

        [Column]
        public string Room7
        {
            get { return _room7; }

            set
            {

                NotifyPropertyChanging("Room7");

                _room7 = value;

                NotifyPropertyChanged("Room7");

            }

        }

        // Define ToDos: private field, public property, and association

        private EntitySet<ToDoItem> _todos;



        [Association(Storage = "_todos", OtherKey = "_categoryId", ThisKey = "Id")]

        public EntitySet<ToDoItem> ToDos
        {

            // Reading the set may load its items from the database on first access when deferred
            // loading is enabled.
            get { return _todos; }

            // Assign replaces the contents of the existing set, not the set instance. The attach
            // and detach callbacks therefore still run for the items that are added or removed.
            set { _todos.Assign(value); }

        }



        /// <summary>
        /// Creates the EntitySet with callbacks, so adding or removing an item also updates that
        /// item's side of the link.
        /// </summary>
        public ToDoCategory()

        {
            _todos = new EntitySet<ToDoItem>(attach_ToDo, detach_ToDo);



        }

        private void attach_ToDo(ToDoItem toDo)
        {
            // Raised before the child is changed so that the tracker records this category as
            // about to be modified.
            NotifyPropertyChanging("ToDoItem");
            // Going through the item's Category setter, not its fields, means the item also raises
            // its own changing and changed events and copies the key.
            toDo.Category = this;



        }

        private void detach_ToDo(ToDoItem toDo)
        {

            NotifyPropertyChanging("ToDoItem");
            // Setting Category to null clears only the reference. As that setter shows, the item's
            // _categoryId keeps its old value.
            toDo.Category = null;



        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Bound views listen to this event to refresh after a property is written.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {

            if (null != PropertyChanged)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            }

        }

        #endregion

        #region INotifyPropertyChanging Members
        /// <summary>
        /// The DataContext subscribes to this event on the categories it tracks, so every setter
        /// and the attach and detach callbacks raise it before changing anything.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        // Used to notify that a property is about to change
        private void NotifyPropertyChanging(string propertyName)
        {

            // An untracked category with no listeners has a null event, and the notification is
            // skipped.
            if (null != PropertyChanging)
            {

                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));

            }

        }



        #endregion



    }

}
