/*
 * A filter group whose option selections are stored in the persisted cache under a key taken from
 * its navigation params. Init must set that key before options are added, because every collection
 * change restores the saved selections by FilterName. Apply saves the state after the base Apply
 * runs, and global clears leave this group untouched.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Search
{
	public class StickyFilterViewModel : FilterViewModel, IBaseViewModel<StickyFilterViewModelNavParams>
	{
		private readonly ICacheContext _cacheContext;
		private string _storageKey;

		public override bool SupportsGlobalClear => false;

		public StickyFilterViewModel(IChangeableCommandFactory commandFactory, ILocalisationStore localisationStore, 
			ICacheContext cacheContext)
		: base(commandFactory, localisationStore)
		{
			_cacheContext = cacheContext;

			FilterOptions.CollectionChanged += FilterOptionsOnCollectionChanged;
		}

		public void Init(StickyFilterViewModelNavParams navParams)
		{
			_storageKey = navParams.StorageKey;
		}

		private void FilterOptionsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Saved names that match no option are skipped, and with duplicate names only the
			// first match is updated; a null result leaves the selections as they are.
			var deserializedStickyOptions = JsonConvert.DeserializeObject<List<FilterState>>(_cacheContext.PersistedCache.Get(_storageKey, string.Empty));

			if (deserializedStickyOptions != null)
			{
				foreach (var stickyOption in deserializedStickyOptions)
				{
					var filterOption = FilterOptions.FirstOrDefault(x => x.FilterName == stickyOption.FilterName);
					if (filterOption != null) filterOption.Selected = stickyOption.Selected;
				}
			}
		}

		public override async Task Apply()
		{
			await base.Apply();
			
			var filterOptionStates = FilterOptions.Select(x => new FilterState { FilterName = x.FilterName, Selected = x.Selected }).ToList();
			// The state of every option is stored, not just the selected ones.
			_cacheContext.PersistedCache.Set(_storageKey, JsonConvert.SerializeObject(filterOptionStates));
		}

		protected override void GlobalClear()
		{
		}
	}
}
