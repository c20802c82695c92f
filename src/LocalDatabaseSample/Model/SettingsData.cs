/*
 * Maps one row of a LINQ to SQL table to an object holding a database-generated key, six boolean
 * flags and two integer values. Each property setter works the same way. It compares the new value
 * with its backing field. Only when they differ does it raise PropertyChanging, store the value
 * and then raise PropertyChanged. The changing event lets a DataContext record the entity's state
 * before an edit, and the changed event lets bound views refresh. Both events go through the two
 * private helpers at the end of the class.
 */
using System; 
using System.ComponentModel; 
using System.Data.Linq; 
using System.Windows; 
using System.Data.Linq.Mapping; 

namespace LocalDatabaseSample.Model
{ 
    /// <summary>
    /// With no Name given, the mapped table takes the class name, and each [Column] property
    /// without a Name maps to a column named after that property.
    /// </summary>
    [Table]
    public class SettingsData : INotifyPropertyChanged, INotifyPropertyChanging
    { 
        private int settingsID; 
        /// <summary>
        /// The database assigns this identity value. AutoSync.OnInsert makes LINQ to SQL read the
        /// generated value back into the property after an insert is submitted, so a new object
        /// keeps its default of 0 until then.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert)] 
        public int SettingsID 
        { 
            get 
            { 
                return settingsID; 
            } 
            set 
            { 
                // Setting a value equal to the current one raises no events, so assigning false to
                // a flag that is already false does not mark the entity as changed.
                if (settingsID != value) 
                { 
                    // PropertyChanging must fire before the field is overwritten so that a change
                    // tracker can still see the old value. PropertyChanged follows the assignment
                    // so that listeners read the new one.
                    NotifyPropertyChanging("SettingsID"); 
                    settingsID = value; 
                    NotifyPropertyChanged("SettingsID"); 
                } 
            } 
        } 

        /// <summary>
        /// Plain [Column] booleans map to non-nullable bit columns, so a newly created object
        /// starts with every flag false.
        /// </summary>
        private bool reminderDayBefore; 
        [Column]
        public bool ReminderDayBefore 
        { 
            get 
            { 
                return reminderDayBefore; 
            } 
            set 
            { 
                if (reminderDayBefore != value) 
                { 
                    NotifyPropertyChanging("ReminderDayBefore"); 
                    reminderDayBefore = value; 
                    NotifyPropertyChanged("ReminderDayBefore"); 
                } 
            } 
        } 

        private bool reminderDayOf; 
        [Column]
        public bool ReminderDayOf 
        { 
            get 
            { 
                return reminderDayOf; 
            } 
            set 
            { 
                if (reminderDayOf != value) 
                { 
                    NotifyPropertyChanging("ReminderDayOf"); 
                    reminderDayOf = value; 
                    NotifyPropertyChanged("ReminderDayOf"); 
                } 
            } 
        } 

        private bool firstHomework; 
        [Column]
        public bool FirstHomework 
        { 
            get 
            { 
                return firstHomework; 
            } 
            set 
            { 
                if (firstHomework != value) 
                { 
                    NotifyPropertyChanging("FirstHomework"); 
                    firstHomework = value; 
                    NotifyPropertyChanged("FirstHomework"); 
                } 
            } 
        } 
        private bool firstClass; 
        [Column]
        public bool FirstClass 
        { 
            get 
            { 
                return firstClass; 
            } 
            set 
            { 
                if (firstClass != value) 
                { 
                    NotifyPropertyChanging("FirstClass"); 
                    firstClass = value; 
                    NotifyPropertyChanged("FirstClass"); 
                } 
            } 
        } 
        private bool firstRun; 
        [Column]
        public bool FirstRun 
        { 
            get 
            { 
                return firstRun; 
            } 
            set 
            { 
                if (firstRun != value) 
                { 
                    NotifyPropertyChanging("FirstRun"); 
                    firstRun = value; 
                    NotifyPropertyChanged("FirstRun"); 
                } 
            } 
        } 
        private bool firstViewClass; 
        [Column]
        public bool FirstViewClass 
        { 
            get 
            { 
                return firstViewClass; 
            } 
            set 
            { 
                if (firstViewClass != value) 
                { 
                    NotifyPropertyChanging("FirstViewClass"); 
                    firstViewClass = value; 
                    NotifyPropertyChanged("FirstViewClass"); 
                } 
            } 
        }

        /// <summary>
        /// Ints are non-nullable here, so an unset value stores as 0, the same as an explicit 0.
        /// </summary>
        private int tombstoneExam; 
        [Column]
        public int TombstoneExam 
        { 
            get 
            { 
                return tombstoneExam; 
            } 
            set 
            { 
                if (tombstoneExam != value) 
                { 
                    NotifyPropertyChanging("TombstoneExam"); 
                    tombstoneExam = value; 
                    NotifyPropertyChanged("TombstoneExam"); 
                } 
            } 
        } 

        private int tombstoneItem; 
        [Column]
        public int TombstoneItem 
        { 
            get 
            { 
                return tombstoneItem; 
            } 
            set 
            { 
                if (tombstoneItem != value) 
                { 
                    NotifyPropertyChanging("TombstoneItem"); 
                    tombstoneItem = value; 
                    NotifyPropertyChanged("TombstoneItem"); 
                } 
            } 
        } 

        /// <summary>
        /// Raised after a property's backing field has been updated, with the property name as a
        /// string. The string must match the property name exactly for bindings to react.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged; 
        private void NotifyPropertyChanged(String propertyName) 
        { 
            // With no subscriber the event is null, and this check skips raising it instead of
            // throwing.
            if (null != PropertyChanged) 
            { 
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); 
            } 
        } 

        /// <summary>
        /// Raised before any mapped property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging; 
        private void NotifyPropertyChanging(String propertyName) 
        { 
            // As with PropertyChanged, nothing is raised when no handler is attached.
            if (null != PropertyChanging) 
            { 
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName)); 
            } 
        } 
    } 
} 
