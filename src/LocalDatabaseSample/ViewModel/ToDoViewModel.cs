/*
 * Keeps a LINQ to SQL data context and mirrors its tables in observable collections that pages
 * bind to. LoadCollectionsFromDatabase must run before the add, delete and reload methods. It
 * fills the to-do, exam, category and settings collections. It also splits to-do items into twenty
 * slot collections, choosing the slot by the length of each category's Index string. The add, edit
 * and delete methods then change both the context and the matching collections and call
 * SubmitChanges themselves, so bindings update without a full reload. solveIndex builds the Index
 * string for a new category, and its length decides the slot; every switch here covers only
 * lengths 0 to 19 and silently skips any other.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using LocalDatabaseSample.Model;
using System.Data.Linq;

namespace LocalDatabaseSample.ViewModel
{
    // A complete implementation of a ViewModel class would implement INotifyPropertyChanged and INotifyCollectionChanged
    // to support two-way data binding and dynamic UI updates.
    public class ToDoViewModel:INotifyPropertyChanged
    {
        /// <summary>
        /// The single data context for the whole view model. Every query and submit goes through
        /// it, so an insert or delete queued by one method is committed by whichever SubmitChanges
        /// runs next, including SaveChangesToDB.
        /// </summary>
        ToDoDataContext toDoDB;


        /// <summary>
        /// Filled only by LoadCollectionsFromDatabase. No method here adds or removes settings
        /// rows, so the collection changes only when it is replaced on load.
        /// </summary>
        private ObservableCollection<SettingsData> settingsItems;
        /// <summary>
        /// Ordered by DueDate when loaded, but AddToDoItem appends new items at the end, so the
        /// date order holds only until the first add.
        /// </summary>
        private ObservableCollection<ToDoItem> _allToDoItems;
        private ObservableCollection<ExamItem> allExamItems;
        /// <summary>
        /// Slot N holds the to-do items of the category whose Index has length N; for example, a
        /// category with Index "aaa" feeds _class3Items. A slot stays null until a category of that
        /// length is loaded. A reload only assigns slots that have a category, so a slot without a
        /// category keeps whatever collection it had before.
        /// </summary>
        private ObservableCollection<ToDoItem> _class0Items;
        private ObservableCollection<ToDoItem> _class1Items;
        private ObservableCollection<ToDoItem> _class2Items;
        private ObservableCollection<ToDoItem> _class3Items;
        private ObservableCollection<ToDoItem> _class4Items;
        private ObservableCollection<ToDoItem> _class5Items;
        private ObservableCollection<ToDoItem> _class6Items;
        private ObservableCollection<ToDoItem> _class7Items;
        private ObservableCollection<ToDoItem> _class8Items;
        private ObservableCollection<ToDoItem> _class9Items;
        private ObservableCollection<ToDoItem> _class10Items;
        private ObservableCollection<ToDoItem> _class11Items;
        private ObservableCollection<ToDoItem> _class12Items;
        private ObservableCollection<ToDoItem> _class13Items;
        private ObservableCollection<ToDoItem> _class14Items;
        private ObservableCollection<ToDoItem> _class15Items;
        private ObservableCollection<ToDoItem> _class16Items;
        private ObservableCollection<ToDoItem> _class17Items;
        private ObservableCollection<ToDoItem> _class18Items;
        private ObservableCollection<ToDoItem> _class19Items;
        /// <summary>
        /// Observable copy of the categories for binding; adds and removes on it notify the page
        /// directly.
        /// </summary>
        private ObservableCollection<ToDoCategory> _categoriesData;
        /// <summary>
        /// A second, separate collection built from the same query as CategoriesData, so changing
        /// one never changes the other. ReloadClassCollectionFromDB looks categories up in it.
        /// </summary>
        private List<ToDoCategory> _categoriesList;
    
        /// <summary>
        /// Only opens the context; every collection property stays null until
        /// LoadCollectionsFromDatabase runs, so the add and delete methods cannot be used before
        /// then.
        /// </summary>
        public ToDoViewModel(string toDoDBConnectionString)
        {
            // Create the database connection object.
            toDoDB = new ToDoDataContext(toDoDBConnectionString);
        }
 
        /// <summary>
        /// Like every property below, the setter raises PropertyChanged so bound controls pick up a
        /// replaced collection; Add and Remove on an existing ObservableCollection notify through
        /// the collection itself.
        /// </summary>
        public ObservableCollection<SettingsData> SettingsItems
        {
            get
            {
                return this.settingsItems;
            }
            set
            {
                this.settingsItems = value;
                NotifyPropertyChanged("SettingsItems");
            }
        }

        public ObservableCollection<ToDoItem> AllToDoItems
        {
            get
            {
                return this._allToDoItems;
            }
            set
            {
                this._allToDoItems = value;
                NotifyPropertyChanged("AllToDoItems");
            }
        }

        public ObservableCollection<ExamItem> AllExamItems
        {
            get
            {
                return this.allExamItems;
            }
            set
            {
                this.allExamItems = value;
                NotifyPropertyChanged("AllExamItems");
            }
        }
        
       /// <summary>
       /// First of the twenty slot properties. LoadCollectionsFromDatabase and
       /// ReloadClassCollectionFromDB replace them whole, while AddToDoItem and DeleteToDoItem
       /// change them item by item.
       /// </summary>
       public ObservableCollection<ToDoItem> Class0Items
        {
            get
            {
                return this._class0Items;
            }
            set
            {
                this._class0Items = value;
                NotifyPropertyChanged("Class0Items");
            }
        }

        public ObservableCollection<ToDoItem> Class1Items
        {
            get
            {
                return this._class1Items;
            }
            set
            {
                this._class1Items = value;
                NotifyPropertyChanged("Class1Items");
            }
        }

        public ObservableCollection<ToDoItem> Class2Items
        {
            get
            {
                return this._class2Items;
            }
            set
            {
                this._class2Items = value;
                NotifyPropertyChanged("Class2Items");
            }
        }

        public ObservableCollection<ToDoItem> Class3Items
        {
            get
            {
                return this._class3Items;
            }
            set
            {
                this._class3Items = value;
                NotifyPropertyChanged("Class3Items");
            }
        }

        public ObservableCollection<ToDoItem> Class4Items
        {
            get
            {
                return this._class4Items;
            }
            set
            {
                this._class4Items = value;
                NotifyPropertyChanged("Class4Items");
            }
        }

        public ObservableCollection<ToDoItem> Class5Items
        {
            get
            {
                return this._class5Items;
            }
            set
            {
                this._class5Items = value;
                NotifyPropertyChanged("Class5Items");
            }
        }

        public ObservableCollection<ToDoItem> Class6Items
        {
            get
            {
                return this._class6Items;
            }
            set
            {
                this._class6Items = value;
                NotifyPropertyChanged("Class6Items");
            }
        }

        public ObservableCollection<ToDoItem> Class7Items
        {
            get
            {
                return this._class7Items;
            }
            set
            {
                this._class7Items = value;
                NotifyPropertyChanged("Class7Items");
            }
        }

        public ObservableCollection<ToDoItem> Class8Items
        {
            get
            {
                return this._class8Items;
            }
            set
            {
                this._class8Items = value;
                NotifyPropertyChanged("Class8Items");
            }
        }

        public ObservableCollection<ToDoItem> Class9Items
        {
            get
            {
                return this._class9Items;
            }
            set
            {
                this._class9Items = value;
                NotifyPropertyChanged("Class9Items");
            }
        }

        public ObservableCollection<ToDoItem> Class10Items
        {
            get
            {
                return this._class10Items;
            }
            set
            {
                this._class10Items = value;
                NotifyPropertyChanged("Class10Items");
            }
        }

        public ObservableCollection<ToDoItem> Class11Items
        {
            get
            {
                return this._class11Items;
            }
            set
            {
                this._class11Items = value;
                NotifyPropertyChanged("Class11Items");
            }
        }

        public ObservableCollection<ToDoItem> Class12Items
        {
            get
            {
                return this._class12Items;
            }
            set
            {
                this._class12Items = value;
                NotifyPropertyChanged("Class12Items");
            }
        }

        public ObservableCollection<ToDoItem> Class13Items
        {
            get
            {
                return this._class13Items;
            }
            set
            {
                this._class13Items = value;
                NotifyPropertyChanged("Class13Items");
            }
        }

        public ObservableCollection<ToDoItem> Class14Items
        {
            get
            {
                return this._class14Items;
            }
            set
            {
                this._class14Items = value;
                NotifyPropertyChanged("Class14Items");
            }
        }

        public ObservableCollection<ToDoItem> Class15Items
        {
            get
            {
                return this._class15Items;
            }
            set
            {
                this._class15Items = value;
                NotifyPropertyChanged("Class15Items");
            }
        }

        public ObservableCollection<ToDoItem> Class16Items
        {
            get
            {
                return this._class16Items;
            }
            set
            {
                this._class16Items = value;
                NotifyPropertyChanged("Class16Items");
            }
        }

        public ObservableCollection<ToDoItem> Class17Items
        {
            get
            {
                return this._class17Items;
            }
            set
            {
                this._class17Items = value;
                NotifyPropertyChanged("Class17Items");
            }
        }

        public ObservableCollection<ToDoItem> Class18Items
        {
            get
            {
                return this._class18Items;
            }
            set
            {
                this._class18Items = value;
                NotifyPropertyChanged("Class18Items");
            }
        }

        public ObservableCollection<ToDoItem> Class19Items
        {
            get
            {
                return this._class19Items;
            }
            set
            {
                this._class19Items = value;
                NotifyPropertyChanged("Class19Items");
            }
        }

        public ObservableCollection<ToDoCategory> CategoriesData
        {
            get
            {
                return this._categoriesData;
            }
            set
            {
                this._categoriesData = value;
                NotifyPropertyChanged("CategoriesData");
            }
        }

        /// <summary>
        /// A plain List, so adding or removing entries raises no notification; only assigning a new
        /// list through this setter tells the page.
        /// </summary>
        public List<ToDoCategory> CategoriesList
        {
            get
            {
                return this._categoriesList;
            }
            set
            {
                this._categoriesList = value;
                NotifyPropertyChanged("CategoriesList");
            }
        }

        // Save data to the database
        public void SaveChangesToDB()
        {
            toDoDB.SubmitChanges();
        }



        // Load data from the database and put it in the collections
        public void LoadCollectionsFromDatabase()
        {
            // Specify the query to use.
            // Query for to-do items.
            var toDoItemsInDB = from ToDoItem todo in toDoDB.Items
                                orderby todo.DueDate
                                select todo;
            // Query for exam items
            var examItemsInDB = from ExamItem exam in toDoDB.ExamItems
                                orderby exam.Date
                                select exam;
            //	Query for to-do categories.This time it will be used for the property CategoriesData only.
            var toDoCategoriesInDB = from ToDoCategory category in toDoDB.Categories
                                     select category;
            // Query for picker's categories
            var settingsInDB = from SettingsData settings in toDoDB.Settings
                               select settings;


            // Execute the query and place the results into a collection.
            AllToDoItems = new ObservableCollection<ToDoItem>(toDoItemsInDB);
            // Passing the query to the collection constructor runs it at once, so these
            // collections are snapshots and later database changes appear only through the methods
            // below.
            AllExamItems = new ObservableCollection<ExamItem>(examItemsInDB);
            CategoriesData = new ObservableCollection<ToDoCategory>(toDoCategoriesInDB);
            SettingsItems = new ObservableCollection<SettingsData>(settingsInDB);

            //Place every category in its category item collection.
            //Runs a new query,needed since toDoDB has
            //been using deferred loading and cant be requeried.
            var toDoCategoriesInDB2 = from ToDoCategory category in toDoDB.Categories
                                     select category;

            // A category whose Index length matches an earlier one replaces that slot's
            // collection, so the last such category in the query order wins.
            foreach (ToDoCategory category in toDoCategoriesInDB2)
            {
                switch (category.Index.Length)
                {
                    case 0: this.Class0Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 1: this.Class1Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 2: this.Class2Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 3: this.Class3Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 4: this.Class4Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 5: this.Class5Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 6: this.Class6Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 7: this.Class7Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 8: this.Class8Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 9: this.Class9Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 10: this.Class10Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 11: this.Class11Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 12: this.Class12Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 13: this.Class13Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 14: this.Class14Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 15: this.Class15Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 16: this.Class16Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 17: this.Class17Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 18: this.Class18Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;
                    case 19: this.Class19Items = new ObservableCollection<ToDoItem>(category.ToDos);
                        break;                 
                }
            }

            //	Categories for the property CategoriesList only.
            //This is done because the category's list will be modified but not the data.Also a list is 
            //easier to manage than a observable because it can be modified with indexes.
            CategoriesList = toDoCategoriesInDB.ToList();
        }

        public void ReloadClassCollectionFromDB(int trueClassIndex)
        {
            //	Query for to-do categories.This time it will be used for the property CategoriesList only.
            //This is done because the category's list will be modified but not the data.Also a list is 
            //easier to manage than a observable because it can be modified with indexes
            var toDoCategoriesInDB = from ToDoCategory category in toDoDB.Categories
                                     select category;
            // Values outside 0 to 19 match no case, so CategoriesList is not searched and only the
            // list refresh below happens. Inside that range, CategoriesList must hold a category
            // whose Index has that length, or reading its ToDos throws. The query declared above is not run
            // until the ToList after this switch, so the switch reads the CategoriesList from the
            // previous load.
            switch (trueClassIndex)
                {
                    // Fills slot N with the to-do items of the category whose Index length is N,
                    // wherever that category stands in CategoriesList.
                    case 0: this.Class0Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 1: this.Class1Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 2: this.Class2Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 3: this.Class3Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 4: this.Class4Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 5: this.Class5Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 6: this.Class6Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 7: this.Class7Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 8: this.Class8Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 9: this.Class9Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 10: this.Class10Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 11: this.Class11Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 12: this.Class12Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 13: this.Class13Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 14: this.Class14Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 15: this.Class15Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 16: this.Class16Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 17: this.Class17Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 18: this.Class18Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos);
                        break;
                    case 19: this.Class19Items = new ObservableCollection<ToDoItem>(CategoriesList.Find(c => c.Index.Length == trueClassIndex).ToDos); 
                        break;
                }
            //CategoriesList only reloads when one category is modified.
                CategoriesList = toDoCategoriesInDB.ToList();
        }

        //Adding from Edit page
        public void AddToDoItem(ToDoItem newToDoItem,int index)
        {
            // Add a to-do item to the data context.
           toDoDB.Items.InsertOnSubmit(newToDoItem);

            // Add a to-do item to the observable collections.
            this.AllToDoItems.Add(newToDoItem);
            //switch depending on index
            switch (index)
            {
                // The slot comes from the caller's index argument, not from the item's category.
                // That slot's collection must already exist, or Add throws. An index outside 0 to
                // 19 leaves the item only in AllToDoItems. Both collections change before
                // SubmitChanges below, so if the submit throws, the screen shows an item that was
                // not saved.
                case 0: this.Class0Items.Add(newToDoItem);
                    break;
                case 1: this.Class1Items.Add(newToDoItem);
                    break;
                case 2: this.Class2Items.Add(newToDoItem);
                    break;
                case 3: this.Class3Items.Add(newToDoItem);
                    break;
                case 4: this.Class4Items.Add(newToDoItem);
                    break;
                case 5: this.Class5Items.Add(newToDoItem);
                    break;
                case 6: this.Class6Items.Add(newToDoItem);
                    break;
                case 7: this.Class7Items.Add(newToDoItem);
                    break;
                case 8: this.Class8Items.Add(newToDoItem);
                    break;
                case 9: this.Class9Items.Add(newToDoItem);
                    break;
                case 10: this.Class10Items.Add(newToDoItem);
                    break;
                case 11: this.Class11Items.Add(newToDoItem);
                    break;
                case 12: this.Class12Items.Add(newToDoItem);
                    break;
                case 13: this.Class13Items.Add(newToDoItem);
                    break;
                case 14: this.Class14Items.Add(newToDoItem);
                    break;
                case 15: this.Class15Items.Add(newToDoItem);
                    break;
                case 16: this.Class16Items.Add(newToDoItem);
                    break;
                case 17: this.Class17Items.Add(newToDoItem);
                    break;
                case 18: this.Class18Items.Add(newToDoItem);
                    break;
                case 19: this.Class19Items.Add(newToDoItem);
                    break;
            }
            
           // Save the changes to the database.
           toDoDB.SubmitChanges();


        }

        /* Add a new exam to the database collection */
        public void AddExam(ExamItem newExam)
        {
            // Add an exam item to the data context.
            toDoDB.ExamItems.InsertOnSubmit(newExam);

            // Save the changes to the database.
            toDoDB.SubmitChanges();

            // Add an exam item to the observable collection.
            this.AllExamItems.Add(newExam);
        }

        /* Add a new category */
        public void AddToDoCategory(ToDoCategory newToDoCategory)
        {
            // Add a category to the data context.
            toDoDB.Categories.InsertOnSubmit(newToDoCategory);
            // The insert is only queued at this point; both collections receive the category first
            // and the SubmitChanges below commits it. It is appended, so its CategoriesList
            // position is the old Count whatever its Index length.
            this.CategoriesList.Add(newToDoCategory);
            this.CategoriesData.Add(newToDoCategory);
            // Save the changes to the database.
            toDoDB.SubmitChanges();
        }
        

        
        // Remove a to-do item from the data context.
        public void DeleteToDoItem(ToDoItem toDoForDelete)
        {

            // Remove returns false and does nothing if the item is not in the collection. Nothing
            // reaches the database until the SubmitChanges at the end of this method.
            this.AllToDoItems.Remove(toDoForDelete);
            // Remove the item from the data context.
            toDoDB.Items.DeleteOnSubmit(toDoForDelete);

            // Unlike AddToDoItem, the slot here comes from the item's own Category, so the item
            // must have a Category or this line throws. The category is read before SubmitChanges,
            // while the item is still attached to it.
            switch (toDoForDelete.Category.Index.Length)
            {
                case 0: this.Class0Items.Remove(toDoForDelete);
                    break;
                case 1: this.Class1Items.Remove(toDoForDelete);
                    break;
                case 2: this.Class2Items.Remove(toDoForDelete);
                    break;
                case 3: this.Class3Items.Remove(toDoForDelete);
                    break;
                case 4: this.Class4Items.Remove(toDoForDelete);
                    break;
                case 5: this.Class5Items.Remove(toDoForDelete);
                    break;
                case 6: this.Class6Items.Remove(toDoForDelete);
                    break;
                case 7: this.Class7Items.Remove(toDoForDelete);
                    break;
                case 8: this.Class8Items.Remove(toDoForDelete);
                    break;
                case 9: this.Class9Items.Remove(toDoForDelete);
                    break;
                case 10: this.Class10Items.Remove(toDoForDelete);
                    break;
                case 11: this.Class11Items.Remove(toDoForDelete);
                    break;
                case 12: this.Class12Items.Remove(toDoForDelete);
                    break;
                case 13: this.Class13Items.Remove(toDoForDelete);
                    break;
                case 14: this.Class14Items.Remove(toDoForDelete);
                    break;
                case 15: this.Class15Items.Remove(toDoForDelete);
                    break;
                case 16: this.Class16Items.Remove(toDoForDelete);
                    break;
                case 17: this.Class17Items.Remove(toDoForDelete);
                    break;
                case 18: this.Class18Items.Remove(toDoForDelete);
                    break;
                case 19: this.Class19Items.Remove(toDoForDelete);
                    break;
            }
            // Save the changes to the database.
            toDoDB.SubmitChanges();
        }

        /* Delete exam item from the database */
        public void DeleteExamItem(ExamItem exam)
        {
            // Remove the item from the observableCollection.
            this.AllExamItems.Remove(exam);

            // Remove the item from the data context.
            toDoDB.ExamItems.DeleteOnSubmit(exam);

            // Save the changes to the database.
            toDoDB.SubmitChanges();
        }

		//	On an category's update on database, both for CategoriesData and CategoriesList
		//switches made in categoryList to find wich category is being edited
		//switches made in CategoriesData to determine the current index of the category being 
		//edited.As user can be in any part of the ToDoCategory Page to edit a category
		//, none of edit variables used here on the editPage can be valid.
        public void EditCategoriesData(ToDoCategory categoryDataForDelete, ToDoCategory categoryListForDelete, ToDoCategory categoryDataForEdit)
        {
            // The three arguments play separate roles: the first leaves CategoriesData, the second
            // leaves CategoriesList, both are queued for deletion, and the third is then inserted
            // into the database and both collections.
            CategoriesData.Remove(categoryDataForDelete);
            
            // Only queues the delete; it is committed by the first SubmitChanges below together
            // with the delete of the list's entry.
            toDoDB.Categories.DeleteOnSubmit(categoryDataForDelete);
            CategoriesList.Remove(categoryListForDelete);
            
            // Queues the CategoriesList entry for deletion alongside the CategoriesData entry.
            toDoDB.Categories.DeleteOnSubmit(categoryListForDelete);
            // This first submit commits the deletes before the insert is queued. Between the two
            // submits the category is absent from the database, and if the second submit throws it
            // stays deleted.
            toDoDB.SubmitChanges();

            //Re-add categoryDataForEdit remove the deleted index
            toDoDB.Categories.InsertOnSubmit(categoryDataForEdit);
            // The edited category is appended to the end of both collections, so its position in
            // CategoriesList changes even if its Index does not.
            CategoriesList.Add(categoryDataForEdit);
            CategoriesData.Add(categoryDataForEdit);
            // Commits the insert of the edited category queued above.
            toDoDB.SubmitChanges();

        }

        /// <summary>
        /// Removes the category from CategoriesData and the database only; CategoriesList still
        /// holds its own entry until DeleteCategoriesList or a reload replaces it.
        /// </summary>
        public void DeleteCategoriesData(ToDoCategory categoryDataForDelete)
        {

            // A category missing from the collection is skipped without error, but the database
            // delete below is still queued.
            CategoriesData.Remove(categoryDataForDelete);

            // Only queued here; committed by the SubmitChanges on the next line.
            toDoDB.Categories.DeleteOnSubmit(categoryDataForDelete);
           
            toDoDB.SubmitChanges();

        }
        /// <summary>
        /// Counterpart of DeleteCategoriesData for the indexable list; CategoriesData is left
        /// unchanged.
        /// </summary>
        public void DeleteCategoriesList(ToDoCategory categoryListForDelete)
        {

            // Removing an entry shifts the later entries down by one.
            CategoriesList.Remove(categoryListForDelete);
            
            // Queued delete of the same category in the database, committed on the next line.
            toDoDB.Categories.DeleteOnSubmit(categoryListForDelete);
            
            // Commits this delete along with anything else pending on the context.
            toDoDB.SubmitChanges();

        }



        /// <summary>
        /// Raised by every property setter above with the property's own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the page that a data property has changed.
        private void NotifyPropertyChanged(string propertyName)
        {
            // The handler is null while no page has subscribed, and raising it then would throw.
            if (PropertyChanged != null)
            {
                // Sends this view model as the sender and the changed property's name, which bound
                // controls match against their binding paths.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		/*	Determines a new index for ToDoCategoryPage to add a category using the index of the
		lastest category's index on the CategoriesData collection*/
        public string solveIndex()
        {
            // s gains one "a" for each category scanned, so after k categories without a gap it
            // has length k.
            string s = "";

            // Ordered by Index, which for strings of "a" is ascending length, as the gap check
            // below needs.
            var toDoCategoriesInDB = from ToDoCategory category in toDoDB.Categories
                                     orderby category.Index
                                     select category;

            // Each pass either finds a gap in the lengths and returns at once, or moves s forward
            // by one category.
            foreach (ToDoCategory category in toDoCategoriesInDB)
            {
                // A gap exists when this category's length is beyond s, which covers the slots of
                // the categories before it. Example with indexes "a", "aa": the first pass compares
                // 1 with 0 and returns "", the free slot 0; with "", "a", "aaa" the third pass
                // compares 3 with 2 and returns "aa", the free slot 2.
                if (category.Index.Length > s.Length)
                {
                    // The length of s is the first unused slot.
                    return s;
                }
                // No gap here, so s grows to cover this category's slot and the next one is tried.
                s = s + "a";
            }
            // Reached when no gap was found, so the length equals the number of categories and the
            // new index takes the next slot. With an empty table it returns an empty string, which
            // is slot 0.
            return s;
        }
    }
}
