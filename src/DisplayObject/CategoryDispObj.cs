/*
 * Pairs a Category with its display name, resolved once in the constructor by looking up the
 * category ID in the shared language resource dictionary held by ApplicationService.
 */
using QualeNia.Model;
using QualeNia.Model.SettingManagement;
using System.Collections.Generic;

namespace QualeNia.DisplayObject
{
    public class CategoryDispObj
    {
        /// <summary>
        /// カテゴリ情報
        /// </summary>
        public Category Category { get; private set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="category">カテゴリ情報</param>
        public CategoryDispObj(Category category)
        {
            this.Category = category;
            this.Name = GetDisplayName(category.ID);

        }

        /// <summary>
        /// 表示名称を取得
        /// </summary>
        /// <param name="id">当該エントリのID</param>
        /// <returns>表示名称</returns>
        private static string GetDisplayName(string id)
        {
            Dictionary<string, string> langResource = ApplicationService.GetInstance().LangResource;
            // A missing ID yields a null Name instead of a KeyNotFoundException. Later changes to
            // the dictionary are not reflected, because the name is copied at construction.
            if (!langResource.ContainsKey(id))
            {
                return null;
            }
            return langResource[id];
        }
    }
}
