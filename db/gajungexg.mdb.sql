-- Sample sentences for the home letter (033).
create table hanja (sno number, nae text, bigo text);
create table hakgyo (sno number, nae text, bigo text, jong text, ayear number, amonth text);
create table goodmal (sno number, nae text, bigo text);
create table englishdan (sno number, nae text, bigo text);
create table hanjasung (sno number, nae text, bigo text);
