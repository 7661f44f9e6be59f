-- Sample sentences for the home letter (033).
create table hanja (sno number, nae text, bigo text);
create table hakgyo (sno number, nae text, bigo text, jong text, ayear number, amonth text);
create table goodmal (sno number, nae text, bigo text);
create table englishdan (sno number, nae text, bigo text);
create table hanjasung (sno number, nae text, bigo text);
create table greatmal (sno number, nae text, bigo text);
insert into hakgyo (sno, nae, bigo, jong, ayear, amonth) values (1, '◈ 새 학년을 축하합니다.', '', '안내', 0, '3');
insert into goodmal (sno, nae, bigo) values (1, '천 리 길도 한 걸음부터.', '');
insert into greatmal (sno, nae, bigo) values (1, '아는 것이 힘이다.', '');
insert into hanja (sno, nae, bigo) values (1, '一 (한 일)', '8급');
