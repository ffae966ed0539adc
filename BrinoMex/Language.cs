/*
 * Builds a fixed string table for one display language and answers lookups from it. The
 * constructor fills the private dictionary from exactly one of its two branches. No shown code
 * adds or removes entries afterwards, so the table is effectively read-only once the object
 * exists. readString is the only reader. It returns the stored text for an exact key match and
 * hands the key back otherwise. The language is therefore fixed when the object is created, and
 * showing the other language takes a new instance, because the table holds no entries from the
 * other branch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrinoMex
{
    /// <summary>
    /// Maps a lookup key to display text in one of two languages. Any language value other than 0
    /// selects the Japanese table, so there is no third option and no range check.
    /// </summary>
    public class Language
    {
        /// <summary>
        /// Keys are the English lookup strings that callers pass in. Several short keys such as
        /// "Not SP Naming" or "temp above" stand for longer sentences.
        /// </summary>
        private Dictionary<String, String> myDic = new Dictionary<string, string>();
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so each key may appear only
        /// once per branch. Adding a line that repeats an existing key makes the constructor throw.
        /// </summary>
        public Language(int language)
        {
            // English table. Most entries map a key to itself, so that callers can treat both
            // languages the same way through readString.
            if (language == 0)
            {
                // The order of the Add calls has no effect on lookups; only the set of keys
                // matters. A new label can go anywhere in the branch, as long as its key is not
                // already present there.
                myDic.Add("Please do not remove your device", "Please do not remove your device");
                myDic.Add("4K Random Read", "4K Random Read");
                myDic.Add("4K Random Write", "4K Random Write");
                myDic.Add("Abnormal Power Cycle Count", "Abnormal Power Cycle Count");
                // Keys like this are whole sentences, punctuation included. A caller that drops
                // the question mark or changes a space misses the entry and gets its own altered
                // sentence back in either language.
                myDic.Add("Are you sure you want to permanently erase these files?", "Are you sure you want to permanently erase these files?");
                myDic.Add("Average Erase Count", "Average Erase Count");
                myDic.Add("BLOCK INFO", "BLOCK INFO");
                myDic.Add("CAPACITY USAGE", "CAPACITY USAGE");
                myDic.Add("Critical", "Critical");
                myDic.Add("Current Temperature", "Current Temperature");
                myDic.Add("Damaging", "Damaging");
                myDic.Add("Deleting files", "Deleting files");
                myDic.Add("DEVICE INFO", "DEVICE INFO");
                myDic.Add("DIAGNOSTICS SCAN", "DIAGNOSTICS SCAN");
                // The trailing space and colon belong to both the key and the text. A lookup with
                // "Erase Result" alone misses and returns that bare key.
                myDic.Add("Erase Result :", "Erase Result :");
                myDic.Add("Error Block Found", "Error Block Found");
                myDic.Add("Est. Life Remaining", "Est. Life Remaining");
                myDic.Add("ESTIMATED LIFE REMAINING", "ESTIMATED LIFE REMAINING");
                myDic.Add("Firmware Version", "Firmware Version");
                myDic.Add("Good", "Good");
                myDic.Add("Good Block Ratio", "Good Block Ratio");
                myDic.Add("Hardware ECC Recoveries", "Hardware ECC Recoveries");
                myDic.Add("HEALTH", "HEALTH");
                myDic.Add("Inspecting", "Inspecting");
                myDic.Add("Later Bad Blocks","Later Bad Blocks");
                myDic.Add("Lot Number", "Lot Number");
                myDic.Add("Maximum Erase Count", "Maximum Erase Count");
                myDic.Add("Minimum Erase Count", "Minimum Erase Count");
                myDic.Add("Model", "Model");
                myDic.Add("Need to Format this disk", "Need to Format this disk");
                // This key has to be passed exactly as spelled here, letter for letter. Any other
                // spelling misses and is shown unchanged.
                myDic.Add("No defined partiiton", "No defined partiiton");
                myDic.Add("Not enough storage", "Not enough storage");
                // Short key with a longer text. Callers must pass the short key, not the sentence.
                myDic.Add("Not SP Naming","The model name does not follow naming rule, SMART attributes might not be shown correctly.");
                myDic.Add("Number of New Bad Blocks", "Number of New Bad Blocks");
                myDic.Add("Number of Valid Spare Blocks", "Number of Valid Spare Blocks");
                myDic.Add("PE Cycles in Spec. Per Block", "PE Cycles in Spec. Per Block");
                myDic.Add("PERFORMANCE", "PERFORMANCE");
                myDic.Add("PERFORMANCE TEST", "PERFORMANCE TEST");
                myDic.Add("Please replug your device", "Please replug your device");
                myDic.Add("POWER CYCLE COUNT", "POWER CYCLE COUNT");
                // Same pattern as "Erase Result :". The colon is part of the key, so the caller
                // passes it in and gets it back in the text.
                myDic.Add("Scan Result :", "Scan Result :");
                myDic.Add("Scanning", "Scanning");
                myDic.Add("SECURE ERASE", "SECURE ERASE");
                // A key this long must match in full. If the caller's wording differs by one
                // character, readString returns that English sentence unchanged even on a Japanese
                // instance.
                myDic.Add("Security erase cannot be performed through IDE connection. Please change your connection, if problem persists please contact our customer service.", "Security erase cannot be performed through IDE connection. Please change your connection, if problem persists please contact our customer service.");
                // The secure-erase status texts keep their final period in both key and text, so
                // lookups must include it.
                myDic.Add("Security Erase is in progress.", "Security Erase is in progress.");
                myDic.Add("Security Erase is successful.", "Security Erase is successful.");
                myDic.Add("Select Function", "Select Function");
                myDic.Add("Sequential Read", "Sequential Read");
                myDic.Add("Sequential Write", "Sequential Write");
                myDic.Add("Serial Number", "Serial Number");
                myDic.Add("Spare Blocks Count", "Spare Blocks Count");
                myDic.Add("Stop", "Stop");
                // The returned text ends with a period that the key does not have, so the result
                // differs from the key even in English.
                myDic.Add("The function will erase all of the data from this device", "The function will erase all of the data from this device.");
                // The key and the English text differ in wording, so any lookup must use the key
                // exactly as written here.
                myDic.Add("This controller does not support security erase under Windows 10, change to another platform. If problem persists, please contact our customer service.", "This controller does not support security erase function under the Windows 8,  Windows 10, please change to Windows 7 for SECURE ERASE function. If problem still exist, please contact with our customer service for detail.");
                myDic.Add("This device does not support secure erase.", "This device does not support secure erase.");
                myDic.Add("This device is a System Disk", "This device is a System Disk");
                myDic.Add("Total Available Blocks", "Total Available Blocks");
                myDic.Add("Total Blocks", "Total Blocks");
                myDic.Add("Total Bytes Written", "Total Bytes Written");
                myDic.Add("Total Erase Count", "Total Erase Count");
                myDic.Add("Total LBA Read Count", "Total LBA Read Count");
                myDic.Add("Total LBA Write Count", "Total LBA Write Count");
                myDic.Add("Unable to perform/run Secure Erase.", "Unable to perform/run Secure Erase.");
                myDic.Add("Valid Spare Blocks", "Valid Spare Blocks");
                // This is a short label, separate from the alert sentences further down. Those use
                // their own keys and already begin with their own warning word.
                myDic.Add("Warning", "Warning");
                myDic.Add("WEAR OUT COUNT", "WEAR OUT COUNT");
                myDic.Add("Failed", "Failed");
                myDic.Add("Total space", "Total space");
                myDic.Add("Available space", "Available space");
                myDic.Add("Usage space", "Usage space");
                myDic.Add("Smart", "Smart");
                myDic.Add("Item", "Item");
                myDic.Add("Value", "Value");
                myDic.Add("Content", "Content");
                myDic.Add("Quick scan", "Quick scan");
                myDic.Add("Full scan", "Full scan");
                myDic.Add("Quick erase", "Quick erase");
                myDic.Add("Full erase", "Full erase");
                myDic.Add("Start", "Start");
                myDic.Add("Time", "Time");
                myDic.Add("Result", "Result");
                myDic.Add("Finished", "Finished");
                myDic.Add("ALERT NOTIFY", "ALERT NOTIFY");
                // The unit is added to the text, so callers should not append their own unit to
                // this label.
                myDic.Add("Temperature", "Temperature ( ℃)");
                // "Above" and "Below" are bare labels, independent of the "temp above" and "temp
                // below" sentence keys. Changing one pair does not affect the other.
                myDic.Add("Above", "Above");
                myDic.Add("Below", "Below");
                myDic.Add("AVG. Erase Count", "AVG. Erase Count");
                myDic.Add("Count", "Count");
                myDic.Add("Capacity", "Capacity");
                myDic.Add("SMART Info", "SMART Info");
                myDic.Add("EMail Alert", "EMail Alert");
                myDic.Add("Host", "Host");
                myDic.Add("From", "From");
                myDic.Add("To", "To");
                myDic.Add("Port", "Port");
                myDic.Add("ID", "ID");
                myDic.Add("Password", "Password");
                myDic.Add("Test Mail", "Test Mail");
                myDic.Add("Auto Log File", "Auto Log File");
                // The key and the English text have identical spelling, and the Japanese branch
                // uses the same key. A change to the key has to be made in both branches and in
                // every caller.
                myDic.Add("Refresh Timer (minitues)", "Refresh Timer (minitues)");
                myDic.Add("Save", "Save");
                myDic.Add("Cancel", "Cancel");
                myDic.Add("No Smart Info", "No Smart Info");
                // This is one of six empty-field messages, matching the Host, From, To, Port, ID
                // and Password labels above. Each is a separate key, so adding a new field needs a
                // new pair of entries in both branches.
                myDic.Add("Password content is empty", "Password content is empty");
                myDic.Add("ID content is empty", "ID content is empty");
                myDic.Add("Port content is empty", "Port content is empty");
                myDic.Add("To address content is empty", "To address content is empty");
                myDic.Add("From address content is empty", "From address content is empty");
                myDic.Add("Host content is empty", "Host content is empty");
                // The alert texts below end right before the measured value ("... is"). The value
                // and any unit must be added after the returned string.
                myDic.Add("temp above", "Warning: The temperature of the disk is above the setting range . The current temperature is");
                myDic.Add("temp below", "Warning: The temperature of the disk is below the setting range. The current temperature is");
                // Validation message for the alert settings. It expects the upper limit to be
                // strictly greater than the lower one.
                myDic.Add("temp range", "The above temperature needs to be greater than the below temperature.");
                // These keys must be passed exactly as written, including the spelling "warring".
                // A lookup with any other spelling misses and returns the caller's key text.
                myDic.Add("capacity warring", "Warning: The capacity of the disk is below the predetermined setting . The current capacity is");
                myDic.Add("erase warring", "Warning: The average  erase count  on the disk is higher than the predetermined setting. The current average  erase count is");
                myDic.Add("health warring", "Warning: The health percentage of the disk is lower than the set threshold. The current health percentage is");
                // These keys are lowercase after "Alert", while the English text is capitalised,
                // so the result differs from the key even in English. Because lookups are
                // case-sensitive, passing "Alert Enable" as the key would miss.
                myDic.Add("Alert enable", "Alert Enable");
                myDic.Add("Alert disable", "Alert Disable");
            }
            else
            {
                // Japanese table. Keys must match the English branch character for character,
                // because lookups are exact, case-sensitive string matches. A key present in only
                // one branch falls back to showing the key itself in that language.
                myDic.Add("Please do not remove your device", "デバイスを取り外さないでください。");
                myDic.Add("4K Random Read", "4K ランダムリード");
                myDic.Add("4K Random Write", "4K ランダムライト");
                myDic.Add("Abnormal Power Cycle Count", "異常なパワーサイクル数");
                myDic.Add("Are you sure you want to permanently erase these files?", "ファイルを完全に消去してもよろしいですか？");
                // "Average Erase Count" and "AVG. Erase Count" are separate keys that return the
                // same text here. Editing one value leaves the other unchanged.
                myDic.Add("Average Erase Count", "平均消去回数");
                myDic.Add("BLOCK INFO", "ブロック情報");
                myDic.Add("CAPACITY USAGE", "利用状況");
                myDic.Add("Critical", "危険");
                myDic.Add("Current Temperature", "温度");
                myDic.Add("Damaging", "上書きフォーマット中");
                myDic.Add("Deleting files", "ファイルの削除");
                myDic.Add("DEVICE INFO", "デバイス情報");
                myDic.Add("DIAGNOSTICS SCAN", "診断スキャン");
                myDic.Add("Erase Result :", "消去結果 :");
                myDic.Add("Error Block Found", "検出されたエラーブロック数");
                // "Est. Life Remaining" and "ESTIMATED LIFE REMAINING" return different wording in
                // this branch. The keys differ in case and abbreviation, so each caller gets
                // exactly the entry it names.
                myDic.Add("Est. Life Remaining", "推定残存寿命");
                myDic.Add("ESTIMATED LIFE REMAINING", "推定余寿命");
                myDic.Add("Firmware Version", "ファームウェア バージョン");
                myDic.Add("Good", "正常");
                myDic.Add("Good Block Ratio", "良いブロック率");
                myDic.Add("Hardware ECC Recoveries", "ハードウェア ECCリカバリー");
                myDic.Add("HEALTH", "健康状態");
                // This key exists only in this branch. In English, readString returns the key
                // unchanged, which gives the same visible text.
                myDic.Add("Health", "健康状態");
                myDic.Add("Inspecting", "検査");
                myDic.Add("Later Bad Blocks", "後で悪いブロック");
                myDic.Add("Lot Number", "ロット番号");
                myDic.Add("Maximum Erase Count", "最大消去回数");
                myDic.Add("Minimum Erase Count", "最少消去回数");
                myDic.Add("Model", "モデル");
                myDic.Add("Need to Format this disk", "このディスクをフォーマットする必要がある");
                myDic.Add("No defined partiiton", "定義されたパーティションがありません。");
                myDic.Add("Not enough storage", "容量が不足しています。");
                // The key is the same short form used in the English branch. The long sentence is
                // only ever a value, never a key.
                myDic.Add("Not SP Naming","モデル名が命名規則に従わず、SMART属性が正しく表示されない場合があります。");
                myDic.Add("Number of New Bad Blocks", "不良ブロック数");
                myDic.Add("Number of Valid Spare Blocks", "有効スペアブロック数");
                myDic.Add("PE Cycles in Spec. Per Block", "仕様のPEサイクルブロックごと");
                // In this branch "PERFORMANCE" returns the same text as "PERFORMANCE TEST", while
                // in English the two stay distinct.
                myDic.Add("PERFORMANCE", "パフォーマンス テスト");
                myDic.Add("PERFORMANCE TEST", "パフォーマンス テスト");
                myDic.Add("Please replug your device.", "デバイスを再接続してください。");
                myDic.Add("POWER CYCLE COUNT", "パワーサイクル数");
                myDic.Add("Scan Result :", "スキャン結果 :");
                myDic.Add("Scanning", "スキャン");
                myDic.Add("SECURE ERASE", "セキュアイレース");
                myDic.Add("Security erase cannot be performed through IDE connection. Please change your connection, if problem persists please contact our customer service.", "IDE接続ではセキュアイレースができません。問題が解決しない場合は、接続方法を変更してください。");
                myDic.Add("Security Erase is in progress.", "セキュアイレースを実行中です。");
                myDic.Add("Security Erase is successful.", "セキュアイレースを成功します");
                myDic.Add("Select Function", "機能の選択");
                myDic.Add("Sequential Read", "シーケンシャルリード");
                myDic.Add("Sequential Write", "シーケンシャルライト");
                myDic.Add("Serial Number", "シリアル番号");
                myDic.Add("Spare Blocks Count", "スペアブロック数");
                myDic.Add("Stop", "中止");
                myDic.Add("The function will erase all of the data from this device", "この機能はデバイスから全てのデータを削除します。");
                // The translation contains CRLF line breaks, so any control showing it must
                // support multi-line text.
                myDic.Add("This controller does not support security erase under Windows 10, change to another platform. If problem persists, please contact our customer service.", "対象のSSDでは｢Windows7｣のみでセキュアイレースが実行できます。\r\n｢Windows8｣および｢Windows10｣ではセキュアイレース機能をサポートしておりません。\r\nご不明な点などございましたら、弊社カスタマーサポートセンターまでご連絡ください。");
                myDic.Add("This device does not support secure erase.", "このデバイスはセキュアイレースをサポートしていません。");
                myDic.Add("This device is a System Disk", "このデバイスはシステムディスクです。");
                myDic.Add("Total Available Blocks", "利用可能な合計ブロック");
                myDic.Add("Total Blocks", "総ブロック数");
                myDic.Add("Total Bytes Written", "総書込み量");
                myDic.Add("Total Erase Count", "総消去回数");
                myDic.Add("Total LBA Read Count", "総LBA読出回数");
                myDic.Add("Total LBA Write Count", "総LBA書込回数");
                myDic.Add("Unable to perform/run Secure Erase.", "セキュアイレースを実行する事は出来ません。");
                myDic.Add("Valid Spare Blocks", "有効スペアブロック");
                myDic.Add("Warning", "警告");
                myDic.Add("WEAR OUT COUNT", "消耗状況");
                myDic.Add("Failed", "失敗");
                myDic.Add("Total space", "全容量");
                myDic.Add("Available space", "空き容量");
                myDic.Add("Usage space", "使用容量");
                myDic.Add("SMART", "スマート");
                myDic.Add("Item", "項目");
                myDic.Add("Value", "数値");
                myDic.Add("Content", "コンテンツ");
                myDic.Add("Quick scan", "クイックスキャン");
                myDic.Add("Full scan", "フルスキャン");
                myDic.Add("Quick erase", "クイック消去");
                myDic.Add("Full erase", "フル消去");
                myDic.Add("Start", "開始");
                myDic.Add("Time", "時間");
                myDic.Add("Result", "結果");
                myDic.Add("Finished", "完成");
                myDic.Add("ALERT NOTIFY", "アラート通知");
                // The unit suffix matches the English entry, so the same calling code works for
                // either language without adding a unit.
                myDic.Add("Temperature", "温度 ( ℃)");
                myDic.Add("Above", "以上");
                myDic.Add("Below", "以下");
                myDic.Add("AVG. Erase Count", "平均消去回数");
                myDic.Add("Count", "回数");
                myDic.Add("Capacity", "容量");
                myDic.Add("SMART Info", "スマート情報");
                myDic.Add("EMail Alert", "Eメールアラート");
                myDic.Add("Host", "ホスト");
                myDic.Add("From", "差出");
                myDic.Add("To", "宛先");
                myDic.Add("Port", "ポート");
                // The value equals the key, so this label stays in Latin letters in both
                // languages.
                myDic.Add("ID", "ID");
                myDic.Add("Password", "パスワード");
                myDic.Add("Test Mail", "テストメール");
                myDic.Add("Auto Log File", "自動ログ ファイル");
                // The value carries its own unit in parentheses, as the English text does. Callers
                // should not append one.
                myDic.Add("Refresh Timer (minitues)", "リフレッシュタイマー (分)");
                myDic.Add("Save", "保存");
                myDic.Add("Cancel", "キャンセル");
                myDic.Add("No Smart Info", "Smart情報なし");
                myDic.Add("Password content is empty", "パスワードコンテンツ空き");
                myDic.Add("ID content is empty", "IDコンテンツ空き");
                myDic.Add("Port content is empty", "ポートコンテンツ空き");
                myDic.Add("To address content is empty", "宛先コンテンツ空き");
                myDic.Add("From address content is empty", "差出コンテンツ空き");
                myDic.Add("Host content is empty", "ホストコンテンツ空き");
                // Same convention as the English alerts: the text ends before the current value,
                // which the caller appends.
                myDic.Add("temp above", "警告：ディスクの温度は設定範囲以上です。現在の温度は");
                myDic.Add("temp below", "警告：ディスクの温度は設定範囲以下です。現在の温度は");
                // This is a complete validation message with no value appended, unlike the alert
                // sentences around it.
                myDic.Add("temp range", "上限温度の設定は下限温度より高くするのが必要です");
                myDic.Add("capacity warring", "警告：ディスクの容量は設定より低いです。現在の容量は");
                myDic.Add("erase warring", "警告：ディスクの平均消去処理回数は設定より高いです。現在の平均消去処理回数は");
                myDic.Add("health warring", "警告：ディスクの健康率は設定閾値より低いです。現在の健康率は");
                // These use the same lowercase keys as the English pair, so one set of calls
                // serves both languages.
                myDic.Add("Alert enable", "アラート有効");
                myDic.Add("Alert disable", "アラート無効");
            }
        }
        /// <summary>
        /// Returns the translation for key, or the key itself when it is absent. A missing entry
        /// therefore shows as the English key instead of throwing. A null key throws
        /// ArgumentNullException from ContainsKey.
        /// </summary>
        public String readString(String key)
        {
            // ContainsKey and the indexer below both search by key. Nothing changes the dictionary
            // between the two calls, so the indexer cannot throw KeyNotFoundException here.
            if (myDic.ContainsKey(key))
            {
                // A hit returns the stored value, so repeated calls with the same key always give
                // the same text for this instance.
                return myDic[key];
            }
            // For example, an English instance has no "Health" entry, so readString("Health")
            // returns "Health", while a Japanese instance returns its stored text. A miss never
            // throws; it shows the caller's own key.
            return key;
        }
    }
}
