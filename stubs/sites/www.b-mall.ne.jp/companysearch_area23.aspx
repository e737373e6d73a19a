<tr id="ctl04_TodouhukenRow"><td><strong>à§ímåß</strong><ul></ul></td></tr>
